using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The month-card board, its subscribe and claim panels, their cells and pop-ups.</summary>
public class MonthCardTests : GameTest
{
	public MonthCardTests()
	{
		StartServer();
	}

	private static Transform OpenBoard()
	{
		// Returns the board's transform, so every path the tests look up is relative to the board
		// root.
		return Open("ui/CmccMonthCardBoard").transform;
	}

	private static string Text(Transform t, string path)
	{
		// Transform.Find returns null for a wrong path, so a bad path fails here with a
		// NullReferenceException rather than a failed assertion.
		return t.Find(path).GetComponent<Text>().text;
	}

	private static bool Active(Transform t, string path)
	{
		// Uses activeSelf, not activeInHierarchy, so a child reads as active even while a parent
		// above it is hidden.
		return t.Find(path).gameObject.activeSelf;
	}

	/// <summary>The texts of a grid's cloned (active) cells.</summary>
	private static string[] Cells(Transform grid, string text)
	{
		// Cells come back in sibling order, which is the order the assertions list them in.
		return grid.Cast<Transform>().Where(c => c.gameObject.activeSelf).Select(c => Text(c, text)).ToArray();
	}

	private static int ItemCount(int id)
	{
		// Sums every save record with the id, so split stacks add up; an id with no record gives
		// 0.
		return SaveManager.Instance.LoadItemData().Where(i => i.m_itemID == id).Sum(i => i.m_itemNum);
	}

	[Fact]
	public void Board_ShowsPanelsFromCounters_AndTakesServerTime()
	{
		// Counter 1 for the common card makes the board show the owned common panel.
		PlayerPrefs.SetInt("Commoncmcc", 1);
		// The old date only proves that opening the board replaces the clock with today's server
		// time.
		GlobalData.CurrentTime = new DateTime(2000, 1, 1);

		Transform board = OpenBoard();

		Assert.True(Active(board, "OwnCommonCard"));
		// The supreme counter is unset here, so its first-subscription panel shows instead of the
		// owned one.
		Assert.True(Active(board, "FirstsupremacyCard"));
		Assert.False(Active(board, "FirstCommonCard"));
		Assert.False(Active(board, "OwnsupremacyCard"));
		Assert.Equal(DateTime.Now.Date, GlobalData.CurrentTime.Date);
	}

	[Fact]
	public void SubscribeCommon_SavesDate_GrantsDailyItems_OpensBothPopUps()
	{
		Transform card = OpenBoard().Find("FirstCommonCard");
		Assert.Equal("冲锋枪x1", Text(card, "FCImageText"));
		// The preview grid lists the daily rows as count then name; the award pop-up later adds
		// the first-time weapon in front.
		Assert.Equal(new[] { "2x手雷", "1x医疗包" }, Cells(card.Find("FCGrid"), "NumText"));

		card.Find("FCSubscibeB").GetComponent<Button>().onClick.Invoke();
		PlayerLoop.RunFrame();

		// Compared through ToString, so only the parts the default format prints must match.
		Assert.Equal(GlobalData.CurrentTime.ToString(), MonthCardMag.Internals.GetCommonCmccR().ToString());
		// Subscribing grants the first day's rows at once: 2 of 8001 and 1 of 8002, as the preview
		// grid showed.
		Assert.Equal(2, ItemCount(8001));
		Assert.Equal(1, ItemCount(8002));
		Assert.True(Active(card, "FCGetAward_grayB"));
		Assert.False(Active(card, "FCSubscibeB"));
		Transform award = GameObject.Find("MonthCardAward").transform;
		Assert.Equal("开通普通月卡成功，获得首次开通奖励!", Text(award, "MessageText"));
		Assert.Equal(new[] { "1x冲锋枪", "2x手雷", "1x医疗包" }, Cells(award.Find("Grid"), "EveryText"));
		// The success award pop-up and the FailDredgeMonth pop-up are both open after one click,
		// and this checks the latter's text.
		Assert.Equal("订阅月卡失败，请稍后重试", Text(GameObject.Find("FailDredgeMonth").transform, "panelBg/shopSuccess/BuySuccessText"));
	}

	[Fact]
	public void SubscribeSupreme_SavesSupremeDate_GrantsSupremeRows()
	{
		Transform card = OpenBoard().Find("FirstsupremacyCard");
		Assert.Equal("突击步枪x1", Text(card, "FSImageText"));
		Assert.Equal(new[] { "火箭弹", "医疗包" }, Cells(card.Find("FSGrid"), "NumText"));

		card.Find("FSSubscibeB").GetComponent<Button>().onClick.Invoke();

		Assert.Equal(GlobalData.CurrentTime.ToString(), MonthCardMag.Internals.GetSupremeCmccR().ToString());
		// A supreme subscription must not write the common card's claim key.
		Assert.False(PlayerPrefs.HasKey("ObscuredPrefs.CommoncmccR"));
		Assert.Equal(5, ItemCount(8003));
		Assert.Equal(2, ItemCount(8002));
		Assert.Equal(new[] { "1x突击步枪", "5x火箭弹", "2x医疗包" }, Cells(GameObject.Find("MonthCardAward").transform.Find("Grid"), "EveryText"));
		Assert.NotNull(GameObject.Find("FailDredgeMonth"));
	}

	[Fact]
	public void ClaimCommon_WhenDue_GrantsAndTurnsGray_StaysGrayAfterRestart()
	{
		PlayerPrefs.SetInt("Commoncmcc", 1);
		// A claim date ten days back makes today's claim due when the board opens.
		MonthCardMag.Internals.SaveCommonCmccR(DateTime.Now.AddDays(-10).ToString());
		Transform card = OpenBoard().Find("OwnCommonCard");
		Assert.Equal(new[] { "手雷", "医疗包" }, Cells(card.Find("OCGrid"), "NumText"));
		Assert.True(Active(card, "OCGetAwardB"));
		Assert.False(Active(card, "OCGetAward_grayB"));

		card.Find("OCGetAwardB").GetComponent<Button>().onClick.Invoke();

		Assert.Equal(2, ItemCount(8001));
		Assert.Equal(1, ItemCount(8002));
		Assert.Equal("成功领取奖励!", Text(GameObject.Find("FailDredgeMonth").transform, "panelBg/shopSuccess/BuySuccessText"));
		Assert.True(Active(card, "OCGetAward_grayB"));
		Assert.False(Active(card, "OCGetAwardB"));

		// The gray button must still show after a reload, so the claim date was saved, not only
		// held in memory.
		Restart();
		card = OpenBoard().Find("OwnCommonCard");
		Assert.True(Active(card, "OCGetAward_grayB"));
		Assert.False(Active(card, "OCGetAwardB"));

		// Moving the clock to midnight of the next day makes the claim due again; a second claim
		// brings 8001 from 2 to 4.
		GlobalData.CurrentTime = GlobalData.CurrentTime.Date.AddDays(1);
		Restart();
		card = OpenBoard().Find("OwnCommonCard");
		Assert.True(Active(card, "OCGetAwardB"));
		card.Find("OCGetAwardB").GetComponent<Button>().onClick.Invoke();
		Assert.Equal(4, ItemCount(8001));
	}

	[Fact]
	public void ClaimSupreme_ThroughTheBoard_GrantsSupremeRowsAndTurnsGray()
	{
		// Only the counter is set and no claim date is saved, so the claim button is live at once.
		PlayerPrefs.SetInt("supremacycmcc", 1);
		Transform card = OpenBoard().Find("OwnsupremacyCard");
		Assert.Equal(new[] { "火箭弹", "医疗包" }, Cells(card.Find("OSGrid"), "NumText"));
		// Cell icons are loaded by item id; child 1 is the 8003 cell.
		Assert.Equal("icon/item/8003", card.Find("OSGrid").GetChild(1).Find("Image").GetComponent<Image>().sprite.name);
		Assert.True(Active(card, "OSGetAwardB"));

		card.Find("OSGetAwardB").GetComponent<Button>().onClick.Invoke();

		Assert.Equal(5, ItemCount(8003));
		Assert.Equal(2, ItemCount(8002));
		Assert.False(PlayerPrefs.HasKey("ObscuredPrefs.CommoncmccR"));
		Assert.Equal("成功领取奖励!", Text(GameObject.Find("FailDredgeMonth").transform, "panelBg/shopSuccess/BuySuccessText"));
		// After the claim the live button is hidden and the gray one shown, the same swap as for
		// the common card.
		Assert.True(Active(card, "OSGetAward_grayB"));
		Assert.False(Active(card, "OSGetAwardB"));

		Restart();
		Assert.True(Active(OpenBoard().Find("OwnsupremacyCard"), "OSGetAward_grayB"));
	}

	[Fact]
	public void FirstAward_IsTheRepeatedRewardWhenTheCardIsOwned()
	{
		// One purchase recorded for the welfare month-card goods kind switches the common card's
		// first award to the repeated reward, while the supreme card's stays the same.
		PlayerPrefs.SetInt("SGoodsCount" + (int)BuyManager.EN_KindType.e_WelfareMonthCard, 1);

		Transform board = OpenBoard();

		Assert.Equal("火箭弹x3", Text(board, "FirstCommonCard/FCImageText"));
		Assert.Equal("突击步枪x1", Text(board, "FirstsupremacyCard/FSImageText"));
	}
}
