/*
 * Tests the gift pop-up that PresentModel.ShowAndCreate builds for a BuyManager kind: which board
 * it shows and with what texts, the gun exchange offer, the position id used in reports, and what
 * buying with money, diamonds or honour and closing do. Each test starts from an empty prefs file
 * with the analytics reports and payment orders cleared, creates a pop-up, clicks its buttons
 * through onClick and runs frames before checking currencies, saved goods, reports and whether the
 * pop-up is gone. Payments are expected to fail until PaySdk.AnswerPaid(true), and Dispose sets
 * that back to false and clears the channel list.
 */
using System;
using Analytics;
using GameDefine;
using Payment;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = BuyManager.EN_KindType;
using S = DataReportManager.EN_ITEMSOURCE;

public class GiftPopupTests : GameTest
{
	/// <summary>
	/// Statics shared across tests are set before each test method, and the asserts on Reports and
	/// Orders[0] rely on both lists starting empty.
	/// </summary>
	public GiftPopupTests()
	{
		PresentModel.m_isDeficiency = false;
		DataReportManager.instance.POP_PLACE = S.ITEM_WHERE;
		AnalyticsSdk.Reports.Clear();
		PaySdk.Orders.Clear();
	}

	public override void Dispose()
	{
		// Paid answers and channels are reset before the base Dispose deletes the prefs file.
		PaySdk.AnswerPaid(false);
		Environment.SetEnvironmentVariable("PAY_CHANNELS", null);
		base.Dispose();
	}

	/// <summary>
	/// A path missing under the pop-up makes Find give null, so these helpers fail with an
	/// exception.
	/// </summary>
	static GameObject Child(GameObject go, string path)
	{
		return go.transform.Find(path).gameObject;
	}

	static string TextOf(GameObject go, string path)
	{
		return Child(go, path).GetComponent<Text>().text;
	}

	static void Click(GameObject go, string path)
	{
		Child(go, path).GetComponent<Button>().onClick.Invoke();
	}

	[Fact]
	public void EachShowTypeShowsItsBoard()
	{
		// e_BigDiamond should build no pop-up and only send a push-point report.
		Assert.Null(PresentModel.ShowAndCreate(K.e_BigDiamond));
		Assert.Contains("PushSDKPoint 2 0 0 1", AnalyticsSdk.Reports);

		GameObject gift = PresentModel.ShowAndCreate(K.e_BigBigGold);
		Assert.True(Child(gift, "CurUi/GiftBoard").activeSelf);
		Assert.Equal("金币礼包", TextOf(gift, "CurUi/GiftBoard/TitleText"));
		Transform grid = gift.transform.Find("CurUi/GiftBoard/Grid");
		// Of three grid cells the first is hidden, the second shows x20000 and the third the 8001
		// icon.
		Assert.Equal(3, grid.childCount);
		Assert.False(grid.GetChild(0).gameObject.activeSelf);
		Assert.Equal("x20000", TextOf(grid.GetChild(1).gameObject, "Num"));
		Assert.Equal("icon/item/8001", Child(grid.GetChild(2).gameObject, "Icon").GetComponent<Image>().sprite.name);

		GameObject exchange = PresentModel.ShowAndCreate(K.e_LQExchange);
		Assert.Equal("8元", TextOf(exchange, "CurUi/ExchangeBoard/BuyButton/PriceText"));

		GameObject honour = PresentModel.ShowAndCreate(K.e_HonorGun);
		// For e_HonorGun all five boards stay hidden.
		foreach (string board in new[] { "PreBoard", "NewPreBoard", "ExchangeBoard", "GiftBoard", "ThirdBoard" })
		{
			Assert.False(Child(honour, "CurUi/" + board).activeSelf);
		}

		GameObject fresh = PresentModel.ShowAndCreate(K.e_SmallGold);
		Assert.Equal("icon/present/NewPresentUI_smallgold", Child(fresh, "CurUi/NewPreBoard").GetComponent<Image>().sprite.name);
		Assert.True(NewPayManager.Instance.UseNewUI);
	}

	[Fact]
	public void GunExchangeOffersAQualifyingSlotOrCloses()
	{
		// With no qualifying gun saved the exchange gives null and puts timeScale back from 0 to
		// 1.
		Time.timeScale = 0;
		Assert.Null(PresentModel.ShowAndCreate(K.e_GunExchange));
		Assert.Equal(1f, Time.timeScale);

		// Slot 0: a 7-star gun; slot 1: a 3-star gun and no 1208 owned; slot 2: empty.
		SaveManager.Instance.SaveWeaponData(new[] { new P_WeaponData { m_weaponID = 1101 }, new P_WeaponData { m_weaponID = 1201 }, new P_WeaponData() });
		SaveManager.Instance.SaveGunData(new GunData { UniqueID = 1, WeaponID = 1101, WeaponStar = 7 });
		SaveManager.Instance.SaveGunData(new GunData { UniqueID = 2, WeaponID = 1201, WeaponStar = 3 });
		GameObject big = PresentModel.ShowAndCreate(K.e_GunExchange);
		Assert.Equal("icon/present/presentUI_gun1208", Child(big, "CurUi/PreBoard").GetComponent<Image>().sprite.name);
		Click(big, "CurUi/PreBoard");
		// Only the start of the order text is checked: kind, price and channel.
		Assert.StartsWith("113 15 Sms", PaySdk.Orders[0]);

		// With three channels the picture board is hidden, and the third board shows a price per
		// channel: 15, 16 and 18.
		Environment.SetEnvironmentVariable("PAY_CHANNELS", "Sms,Alipay,Wechat");
		GameObject third = PresentModel.ShowAndCreate(K.e_GunExchange);
		Assert.False(Child(third, "CurUi/PreBoard").activeSelf);
		Assert.Equal("15元", TextOf(third, "CurUi/ThirdBoard/SmsButton/Text"));
		Assert.Equal("16元", TextOf(third, "CurUi/ThirdBoard/AlipayButton/Text"));
		Assert.Equal("18元", TextOf(third, "CurUi/ThirdBoard/WechatButton/Text"));
	}

	[Fact]
	public void GetPosIdReadsTheShortfallOnce()
	{
		DataReportManager.instance.POP_PLACE = S.ITEM_SHOP;
		PresentModel.m_isDeficiency = true;
		BuyManager.KindsInfo info = BuyManager.GetInstance().GetKindsById(K.e_SmallDiamond);
		// The first call gives the shortfall position and the second, with the same info, gives
		// "10", so the shortfall is expected to be used once.
		Assert.Equal(SdkDataManager.pos_buZu, PresentModel.GetPosID(info));
		Assert.Equal("10", PresentModel.GetPosID(info));
	}

	[Fact]
	public void MoneyBuyGrantsOnlyWhenPaid()
	{
		GameObject go = PresentModel.ShowAndCreate(K.e_SmallDiamond);
		Click(go, "CurUi/GiftBoard/BuyButton");
		PlayerLoop.RunFrames(2);
		// Assert.True on a GameObject uses Unity's bool conversion, which turns false once the
		// object is destroyed: unpaid, the pop-up stays and nothing is granted.
		Assert.True(go);
		Assert.Equal(0, PlayerDataManager.GetInstance().Diamonds);
		Assert.False(BuyManager.GetInstance().IsHavedByKindId(K.e_SmallDiamond));

		PaySdk.AnswerPaid(true);
		Click(go, "CurUi/GiftBoard/BuyButton");
		PlayerLoop.RunFrames(2);
		Assert.False(go);
		// Paid, the pop-up is destroyed, 60 diamonds are added and one purchase is saved.
		Assert.Equal(60, PlayerDataManager.GetInstance().Diamonds);
		Assert.Equal(1, SaveManager.Instance.LoadSGoodById((int)K.e_SmallDiamond).m_count);
	}

	[Fact]
	public void DiamondBuyTakesDiamondsOrOpensTheOffer()
	{
		PlayerDataManager.GetInstance().DiamondsChange(25);
		GameObject go = PresentModel.ShowAndCreate(K.e_SmallGold);
		Click(go, "CurUi/NewPreBoard");
		PlayerLoop.RunFrame();
		Assert.False(go);
		// 25 diamonds less the cost of 20 leaves 5, and the report carries that cost and the rest.
		Assert.Equal(5, PlayerDataManager.GetInstance().Diamonds);
		Assert.Equal(5000, SaveManager.Instance.LoadPlayerInfo().m_GoldMoney);
		Assert.Contains("useDiamond e_SmallGold 20 5", AnalyticsSdk.Reports);

		// With 5 left, the 20-diamond buy is expected to fail: the pop-up closes, diamonds stay at
		// 5, and the diamond offer opens showing the cost of 20 with the shortfall flag set.
		go = PresentModel.ShowAndCreate(K.e_SmallGold);
		Click(go, "CurUi/NewPreBoard");
		PlayerLoop.RunFrame();
		Assert.False(go);
		Assert.Equal(5, PlayerDataManager.GetInstance().Diamonds);
		Assert.True(PresentModel.m_isDeficiency);
		Assert.Equal(S.ITEM_DIALOGOPEN, DataReportManager.instance.POP_PLACE);
		Assert.Equal("20", GameObject.Find("DiamondGift/CostText").GetComponent<Text>().text);
	}

	[Fact]
	public void HonourBuyTakesHonourOrOpensTheOffer()
	{
		SaveManager.Instance.SaveHonor(350f);
		PresentModel model = PresentModel.ShowAndCreate(K.e_HonorGun).GetComponent<PresentModel>();
		model.ShopBuy();
		// 350 honour less 300 leaves 50, and one 1208 gun is added; the second buy with 50 changes
		// nothing and opens HonorGift.
		Assert.Equal(50f, CurrencyManager.Instance.Honor);
		Assert.Equal(1, GunDataManager.Instance.GetSameGun(1208));
		Assert.Contains("BuyGun 荣誉霰弹枪 5", AnalyticsSdk.Reports);

		model.ShopBuy();
		Assert.Equal(50f, CurrencyManager.Instance.Honor);
		Assert.Equal(1, GunDataManager.Instance.GetSameGun(1208));
		Assert.NotNull(GameObject.Find("HonorGift"));
	}

	[Fact]
	public void CloseReportsAndRemoves()
	{
		DataReportManager.instance.POP_PLACE = S.ITEM_SHOP;
		PresentModel.m_isDeficiency = true;
		GameObject go = PresentModel.ShowAndCreate(K.e_SmallDiamond);
		Click(go, "CurUi/GiftBoard/CloseButton");
		PlayerLoop.RunFrame();
		// Closing removes the pop-up after one frame, reports the kind with -1 and sets the pop
		// place and shortfall flag back to their defaults.
		Assert.False(go);
		Assert.Contains("DataEyeForClose e_SmallDiamond -1", AnalyticsSdk.Reports);
		Assert.Equal(S.ITEM_WHERE, DataReportManager.instance.POP_PLACE);
		Assert.False(PresentModel.m_isDeficiency);
	}
}
