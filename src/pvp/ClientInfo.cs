using ProtoBuf;

namespace pvp
{
	/// <summary>The client that sends a battle request: the game's version and the device's id.</summary>
	[ProtoContract]
	public class ClientInfo
	{
		[ProtoMember(1)] public string version;
		[ProtoMember(2)] public string device_id;
	}
}
