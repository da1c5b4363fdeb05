using ProtoBuf;

namespace pvp
{
	/// <summary>Asks for an opponent to attack: the attacker, the client, the fort level and the battle type.</summary>
	[ProtoContract]
	public class EnterLevelReq
	{
		[ProtoMember(1)] public UserInfo player;
		[ProtoMember(2)] public ClientInfo clientinfo;
		[ProtoMember(3)] public int fort_level_num;
		[ProtoMember(4)] public int battle_type;
	}
}
