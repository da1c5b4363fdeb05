using UnityEngine;

/// <summary>The main menu's ways to the other screens.</summary>
public static class MainFunc
{
	/// <summary>Opens the shop (layout NewShop) on a page: its child Page&lt;n&gt; shown, the other pages hidden.</summary>
	public static void GotoNewShop(int page)
	{
		GameObject shop = (GameObject)Object.Instantiate(Resources.Load("NewShop"));
		shop.name = "NewShop";
		foreach (Transform child in shop.transform)
		{
			child.gameObject.SetActive(child.name == "Page" + page);
		}
	}
}
