using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens and closes the game's pop-ups: each is a layout under Resources/popui, put in the scene
/// on top of the screen.
/// </summary>
public class PopUiManager
{
	/// <summary>The pop-ups; each opens the layout popui/&lt;name without "e_"&gt;.</summary>
	public enum EN_PopType
	{
		e_DivisionUpdate,
		e_NikeName,
		e_WeaponComposition,
		e_CustomDialog,
	}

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

	/// <summary>
	/// The month card's award pop-up: the message, then the first-time reward and the daily
	/// rewards, each in a cell cloned from the pop-up's template cell.
	/// </summary>
	public void ShowMonthCardAward(string message, MonthCardMag.MonthCard first, List<MonthCardMag.MonthCard> everyDay)
	{
		Transform pop = Open("MonthCardAward").transform;
		pop.Find("MessageText").GetComponent<Text>().text = message;
		GameObject template = pop.Find("Grid/EverydayPrizeItem").gameObject;
		List<MonthCardMag.MonthCard> awards = new List<MonthCardMag.MonthCard>();
		awards.Add(first);
		awards.AddRange(everyDay);
		foreach (MonthCardMag.MonthCard award in awards)
		{
			GameObject cell = Object.Instantiate(template);
			cell.transform.SetParent(template.transform.parent);
			cell.SetActive(true);
			EverydayPrizeItem item = cell.GetComponent<EverydayPrizeItem>();
			item.zAwake();
			item.mReset(award);
		}
	}

	/// <summary>The month card's message pop-up (FailDredgeMonth) showing the given text.</summary>
	public void ShowFailMonthCardAward(string message)
	{
		Open("FailDredgeMonth").GetComponent<FailDredgeMonth>().mReset(message);
	}

	// The flag and the number that the callers pass along with a pop-up type are not used (the
	// pop-ups are plain layouts on top of the screen, offering no gift); they are accepted as the
	// callers pass them.

	/// <summary>Opens a pop-up with the text its layout holds.</summary>
	public void ShowPopUI(EN_PopType type, bool flag)
	{
		Open(type.ToString().Substring(2));
	}

	/// <summary>Opens a pop-up showing a message in its Text.</summary>
	public void ShowPresentPopUI(EN_PopType type, string text, bool flag, int number)
	{
		Open(type.ToString().Substring(2)).transform.Find("Text").GetComponent<Text>().text = text;
	}

	/// <summary>Opens the network error pop-up with the failure's status code.</summary>
	public void ShowNetError(int code)
	{
		Open("NetError").transform.Find("Text").GetComponent<Text>().text = "网络错误 (" + code + ")";
	}

	public void RemovePopUI(GameObject go)
	{
		Object.Destroy(go);
	}

	/// <summary>The diamond offer, shown when a price of cost diamonds could not be paid.</summary>
	public void ShowDiamondGift(int cost)
	{
		Open("DiamondGift").transform.Find("CostText").GetComponent<Text>().text = cost.ToString();
	}

	/// <summary>The honour offer; what it sells is reported from source.</summary>
	public void ShowHonorGift(DataReportManager.EN_ITEMSOURCE source)
	{
		DataReportManager.instance.POP_PLACE = source;
		Open("HonorGift");
	}
}
