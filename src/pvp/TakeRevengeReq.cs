using ProtoBuf;

namespace pvp
{
	/// <summary>Asks for a battle against a chosen player: attacker and defender by uid.</summary>
	[ProtoContract]
	public class TakeRevengeReq
	{
		[ProtoMember(1)] public UserInfo attack;
		[ProtoMember(2)] public UserInfo defend;
		[ProtoMember(3)] public int battle_id;
		[ProtoMember(4)] public int fort_level_num;
	}
}
