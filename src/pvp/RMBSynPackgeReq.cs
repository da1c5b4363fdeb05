using ProtoBuf;

namespace pvp
{
	/// <summary>Reports a package purchase to the server.</summary>
	[ProtoContract]
	public class RMBSynPackgeReq
	{
		[ProtoMember(1)] public PackgeInfo packge_info;
		[ProtoMember(2)] public RMBStatisticsInfo statistics_info;
	}
}
