using ProtoBuf;

namespace pvp
{
	/// <summary>Asks for a player's PvP state; the player is named by uid.</summary>
	[ProtoContract]
	public class GetPlayerStateReq
	{
		[ProtoMember(1)] public UserInfo player;
	}
}
