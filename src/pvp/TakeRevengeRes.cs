using ProtoBuf;

namespace pvp
{
	/// <summary>The battle the server sets up for a TakeRevengeReq: both players as it knows them.</summary>
	[ProtoContract]
	public class TakeRevengeRes
	{
		[ProtoMember(1)] public UserInfo attack;
		[ProtoMember(2)] public UserInfo defend;
	}
}
