using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens and closes the game's pop-ups: each is a layout under Resources/popui, put in the scene
/// on top of the screen.
/// </summary>
public class PopUiManager
{
	private static PopUiManager m_instance;

	public static PopUiManager GetInstance()
	{
		if (m_instance == null)
		{
			m_instance = new PopUiManager();
		}
		return m_instance;
	}

	private GameObject Open(string name)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("popui/" + name));
		go.name = name;
		return go;
	}

	public void RemovePopUI(GameObject go)
	{
		Object.Destroy(go);
	}

	/// <summary>The diamond offer, shown when a price of cost diamonds could not be paid.</summary>
	public void ShowDiamondGift(int cost)
	{
		GameObject go = Open("DiamondGift");
		go.transform.Find("CostText").GetComponent<Text>().text = cost.ToString();
	}

	/// <summary>The honour offer; what it sells is reported from source.</summary>
	public void ShowHonorGift(DataReportManager.EN_ITEMSOURCE source)
	{
		DataReportManager.instance.POP_PLACE = source;
		Open("HonorGift");
	}
}
