using ProtoBuf;

namespace pvp
{
	/// <summary>A bought package: which, how many, the buy count so far and what it was paid in.</summary>
	[ProtoContract]
	public class PackgeInfo
	{
		[ProtoMember(1)] public uint packge_ID;
		[ProtoMember(2)] public uint packge_num;
		[ProtoMember(3)] public uint cur_buy_num;
		[ProtoMember(4)] public uint money_type;
	}
}
