/*
 * Carries a PvP player inside the protobuf messages. Each ProtoMember number is the field's tag on
 * the wire, so changing or reusing a number breaks reading data sent by the other side.
 */
using ProtoBuf;

namespace pvp
{
	/// <summary>A PvP player as the server knows them.</summary>
	[ProtoContract]
	public class UserInfo
	{
		[ProtoMember(1)] public int uid;
		[ProtoMember(2)] public string name;
		[ProtoMember(3)] public int score;
		[ProtoMember(4)] public int rank;
		[ProtoMember(5)] public int honor;
		[ProtoMember(6)] public int attack;
		[ProtoMember(7)] public int defend;
		[ProtoMember(8)] public int power;
		[ProtoMember(9)] public int rob_max;
		[ProtoMember(10)] public int honor_max;
		[ProtoMember(11)] public int point_honor_max;
	}
}
