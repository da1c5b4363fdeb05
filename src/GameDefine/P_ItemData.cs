namespace GameDefine
{
	/// <summary>One of the player's item slots: the item and how many are held.</summary>
	public struct P_ItemData
	{
		public int m_itemID;
		public int m_itemNum;
	}
}
