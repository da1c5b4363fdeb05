using ProtoBuf;

namespace pvp
{
	/// <summary>A player's PvP state: score, rank, honour and plunder limits.</summary>
	[ProtoContract]
	public class GetPlayerStateRes
	{
		[ProtoMember(1)] public UserInfo player;
	}
}
