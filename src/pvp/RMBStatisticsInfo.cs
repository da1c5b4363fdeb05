using ProtoBuf;

namespace pvp
{
	/// <summary>The player's spending, as reported with a package purchase.</summary>
	[ProtoContract]
	public class RMBStatisticsInfo
	{
		[ProtoMember(1)] public int pay_platform_type;
		[ProtoMember(2)] public string etatistics_uid;
		[ProtoMember(3)] public uint total_money;
		[ProtoMember(4)] public uint cur_money;
	}
}
