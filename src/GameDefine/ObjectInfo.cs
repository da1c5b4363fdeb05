using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDefine
{
	/// <summary>One object of a reward: its type, id and count.</summary>
	public struct ObjectInfo
	{
		public EN_ObjectType objectType;
		public int objectId;
		public ObscuredInt objectNum;
	}
}
