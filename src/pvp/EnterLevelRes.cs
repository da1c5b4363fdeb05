using ProtoBuf;

namespace pvp
{
	/// <summary>The battle the server sets up for an EnterLevelReq: the attacker and the defender found.</summary>
	[ProtoContract]
	public class EnterLevelRes
	{
		[ProtoMember(1)] public UserInfo attack;
		[ProtoMember(2)] public UserInfo defend;
	}
}
