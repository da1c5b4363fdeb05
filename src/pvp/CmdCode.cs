namespace pvp
{
	/// <summary>The command codes of the server's messages: each request and the answer it gets.</summary>
	public static class CmdCode
	{
		public const uint getPlayerStateReq = 1001;
		public const uint getPlayerStateRes = 1002;
		public const uint enterLevelReq = 1003;
		public const uint enterLevelRes = 1004;
		public const uint takeRevengeReq = 1005;
		public const uint takeRevengeRes = 1006;
		public const uint rmbSynPackgeReq = 1007;
		public const uint rmbSynPackgeRes = 1008;
	}
}
