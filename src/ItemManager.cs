using GameDefine;

/// <summary>
/// The player's items, held in the three saved item slots: adding to an item already held changes
/// its count, a new item takes the first empty slot.
/// </summary>
public class ItemManager
{
	public static readonly ItemManager instance = new ItemManager();

	public void AddItem(int id, int count)
	{
		P_ItemData[] items = SaveManager.Instance.LoadItemData();
		int slot = System.Array.FindIndex(items, i => i.m_itemID == id);
		if (slot < 0)
		{
			slot = System.Array.FindIndex(items, i => i.m_itemID == 0);
		}
		if (slot < 0)
		{
			UnityEngine.Debug.LogWarning("No free item slot for item " + id);
			return;
		}
		items[slot].m_itemID = id;
		items[slot].m_itemNum += count;
		SaveManager.Instance.SaveItemData(items);
	}
}
