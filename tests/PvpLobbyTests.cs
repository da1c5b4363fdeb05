using System;
using System.IO;
using System.Text.Json.Nodes;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The PvP lobby against the game server stand-in on a free loopback port.</summary>
public class PvpLobbyTests : GameTest
{
	/// <summary>
	/// Kept so tests can edit the server's State between requests and stop it to simulate being
	/// offline.
	/// </summary>
	readonly GameServer.Server m_server;
	/// <summary>
	/// Set only by OpenLobby; Find and Click throw before it has run.
	/// </summary>
	GameObject m_lobby;

	public PvpLobbyTests()
	{
		m_server = StartServer(Path.Combine(AppContext.BaseDirectory, "pvp_players.json"));
		PlayerPrefs.SetInt("UID", 1001);
	}

	public override void Dispose()
	{
		FunctionSwitch.m_isDebug = false;
		GlobalData.m_haveNewFrag = false;
		GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
		base.Dispose();
	}

	/// <summary>The menu's way to the lobby, as the start's pvp takes it.</summary>
	void OpenLobby()
	{
		MainFunc.GotoPvp();
		m_lobby = GameObject.Find("PVP_BaseUI");
	}

	GameObject Find(string path)
	{
		Transform t = m_lobby.transform.Find(path);
		// Gives null for a missing path instead of throwing.
		return t == null ? null : t.gameObject;
	}

	string TextAt(string path)
	{
		// GameObject.Find sees only active objects, so the text's object must be active for this
		// lookup to succeed.
		return GameObject.Find(path).GetComponent<Text>().text;
	}

	void Click(string path)
	{
		// The handler runs first and one frame follows, so work queued by the click has had a
		// frame to run before the test checks.
		Find(path).GetComponent<Button>().onClick.Invoke();
		PlayerLoop.RunFrame();
	}

	/// <summary>
	/// The error text and reconnect button always show together, and the rank grid is hidden
	/// exactly when they show.
	/// </summary>
	void AssertNetError(bool shown)
	{
		Assert.Equal(shown, Find("RankPanel/NetError").activeSelf);
		Assert.Equal(shown, Find("RankPanel/connectButton").activeSelf);
		Assert.Equal(!shown, Find("RankPanel/RankScroll/grid").activeSelf);
	}

	[Fact]
	public void Init_ShowsThePlayerAndShowsTheDivisionPopupWhenTheDivisionChanged()
	{
		PlayerPrefs.SetString("NetName", "Tiger");
		int sent = 0;
		// The callback records the division number the lobby broadcasts, so the test can check it
		// after Init.
		vp_GlobalCallback<int> onDivision = d => sent = d;
		vp_GlobalEvent<int>.Register(EventName.DIVISION_UPDATE, onDivision);
		OpenLobby();
		PlayerLoop.RunFrame();

		// The score of 450 gives division 3, which selects the logo_3, type_1 and lv_3 sprites
		// checked below.
		Assert.Equal("450", TextAt("PVP_BaseUI/InfoPanel/DivisionPanel/ScoreText"));
		Assert.Equal("2", TextAt("PVP_BaseUI/InfoPanel/DivisionPanel/Rank"));
		Assert.Equal("Tiger", TextAt("PVP_BaseUI/NamePanel/NameText"));
		Assert.Equal("100/100", TextAt("PVP_BaseUI/InfoPanel/Score&Honor/HonorLimit"));
		Assert.Contains("\n", TextAt("PVP_BaseUI/RankPanel/NotePanel/Text"));
		Assert.Contains("\n", Find("RuleInfoPanel/ruleDesc/scrollrect/Text").GetComponent<Text>().text);
		Assert.Equal(5, BaseManager.Instance.PlunderNumber);
		Assert.Equal("pvp/division/logo_3", Find("InfoPanel/DivisionPanel/DivisionLogo").GetComponent<Image>().sprite.name);
		Assert.Equal("pvp/division/type_1", Find("InfoPanel/DivisionPanel/DivisionType").GetComponent<Image>().sprite.name);
		Assert.Equal("pvp/division/lv_3", Find("InfoPanel/DivisionPanel/DivisionLv").GetComponent<Image>().sprite.name);
		// A first visit saves the division and shows no pop-up.
		Assert.Equal(3, PlayerPrefs.GetInt("Division"));
		Assert.Null(GameObject.Find("DivisionUpdate"));

		// A second Init with score 1000 moves the player from the saved division 3 to 6, which
		// shows the pop-up, sends the event and switches the type sprite to type_2.
		m_lobby.GetComponent<PVP_BaseUI>().Init(new pvp.GetPlayerStateRes { player = new pvp.UserInfo { score = 1000 } });
		// Unregistered before the asserts, so a failing assert cannot leave the handler registered
		// for later tests.
		vp_GlobalEvent<int>.Unregister(EventName.DIVISION_UPDATE, onDivision);
		Assert.NotNull(GameObject.Find("DivisionUpdate"));
		Assert.Equal(6, sent);
		Assert.Equal("pvp/division/type_2", Find("InfoPanel/DivisionPanel/DivisionType").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void Ranks_ShowAtMostTwentyRows_AnEmptyBoardForNull_AndTheErrorWhenTheServerIsDown()
	{
		var players = (JsonArray)m_server.State["players"];
		// Twenty extra players with scores 0 to 19 are added to the players from the file, so more
		// players exist than the board can show.
		for (int i = 0; i < 20; i++)
		{
			players.Add(new JsonObject { ["uid"] = 2000 + i, ["name"] = "P" + i, ["score"] = i });
		}
		OpenLobby();
		PlayerLoop.RunFrame();
		Transform grid = Find("RankPanel/RankScroll/grid").transform;
		Assert.Equal("本周排名", TextAt("PVP_BaseUI/RankPanel/Title/Text"));
		Assert.Equal(20, grid.childCount);
		Assert.Equal("1", grid.GetChild(0).Find("Rank").GetComponent<Text>().text);
		// The top row comes from the file: player B with 820 points.
		Assert.Equal("B", grid.GetChild(0).Find("Name").GetComponent<Text>().text);
		Assert.Equal("820", grid.GetChild(0).Find("Score").GetComponent<Text>().text);
		AssertNetError(false);

		// An empty list from the server gives an empty board without the error.
		players.Clear();
		Click("NamePanel/RefreshButton");
		Assert.Equal(0, grid.childCount);
		AssertNetError(false);

		// With the server stopped, a refresh shows the error panel and the dialog.
		m_server.Stop();
		Click("NamePanel/RefreshButton");
		AssertNetError(true);
		Assert.Equal("联网失败\n\n请联网拉取信息", TextAt("CustomDialog/Text"));
	}

	[Fact]
	public void Start_UploadsThePendingOrder_ThenEntersTheBattleAgainstTheNearestOtherPlayer()
	{
		// A pending order for package 1 with buy count 2, which the start button must upload
		// before the battle.
		PlayerPrefs.SetString("UnUploadOrder", "1");
		PlayerPrefs.SetInt("UnUploadOrderBuyNum1", 2);
		OpenLobby();
		Click("RankPanel/StartButton");

		// The server counted one of package 1, and the local pending order was removed afterwards.
		Assert.Equal(1u, (uint)m_server.State["statistics"][""]["packges"]["1"]);
		Assert.False(PlayerPrefs.HasKey("UnUploadOrder"));
		// The defender is 1003, not the player's own 1001, and the combat powers come from the
		// server's players.
		Assert.Equal(1003, BaseData.Instance.PvpDefenderInfo.uid);
		Assert.Equal(1500, BaseData.Instance.AttackerInfo.m_combatPower);
		Assert.Equal(1200, BaseData.Instance.DefenderInfo.m_combatPower);
		Assert.Equal((int)pvp.BattleType.BattlePlunder, (int)BaseData.Instance.BattleType);
		Assert.Equal(EN_MODETYPE.E_PvpAsyn, GlobalLevelData.Instance.CurModeType);
		Assert.Equal("loading", Application.loadedLevelName);
	}

	[Fact]
	public void Start_Refused_ShowsTheErrorAndStays()
	{
		OpenLobby();
		((JsonArray)m_server.State["players"]).RemoveAt(2);
		((JsonArray)m_server.State["players"]).RemoveAt(1);
		Click("RankPanel/StartButton");
		AssertNetError(true);
		// A refused start loads no level, so the lobby stays.
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void Start_InDebug_TakesRevengeOnTheTypedUid_OrAttacksWhenItIsNoNumber()
	{
		FunctionSwitch.m_isDebug = true;
		OpenLobby();
		// In debug mode a numeric uid in the field starts a revenge battle against that player.
		Find("otheruid").GetComponent<InputField>().text = "1002";
		Click("RankPanel/StartButton");
		Assert.Equal(1002, BaseData.Instance.PvpDefenderInfo.uid);
		Assert.Equal("loading", Application.loadedLevelName);

		// Text that is not a number falls back to a normal attack, which again picks 1003.
		Find("otheruid").GetComponent<InputField>().text = "x";
		Click("RankPanel/StartButton");
		Assert.Equal(1003, BaseData.Instance.PvpDefenderInfo.uid);

		// Typing the player's own uid is refused and shows the error panel.
		Find("otheruid").GetComponent<InputField>().text = "1001";
		Click("RankPanel/StartButton");
		AssertNetError(true);
	}

	[Fact]
	public void Composition_OnFailureShowsTheCode_OnSuccessOpensThePopupAndClearsTheRedDot()
	{
		GlobalData.m_haveNewFrag = true;
		// The red dot comes from both the static flag and the stored prefs value.
		ObscuredPrefs.SetBool("have_new_frag", true);
		OpenLobby();
		Assert.True(Find("CompositionButton/redState").activeSelf);

		// The server rejects an unknown uid, so the lobby shows failure code 1 and the red dot
		// stays.
		PlayerPrefs.SetInt("UID", 9999);
		Click("CompositionButton");
		Assert.Equal("网络错误 (1)", TextAt("NetError/Text"));
		Assert.True(Find("CompositionButton/redState").activeSelf);

		PlayerPrefs.SetInt("UID", 1001);
		Click("CompositionButton");
		Assert.NotNull(GameObject.Find("WeaponComposition"));
		// Success stores the server's debris counts: 3 for gun 1106.
		Assert.Equal(3, PvpNetManager.Instance.m_gunGebris[1106]);
		Assert.Equal(PvpManager.Pvp_UiType.PVP_base_UI, PvpManager.m_uiType);
		Assert.False(Find("CompositionButton/redState").activeSelf);
		Assert.False(GlobalData.m_haveNewFrag);
		Restart();
		// The read defaults to true, so false here means the cleared flag was written to storage.
		Assert.False(ObscuredPrefs.GetBool("have_new_frag", true));
	}

	[Fact]
	public void OtherButtons_OpenRulesNamePopupRewardAndShopPage()
	{
		OpenLobby();
		Click("RuleButton");
		Assert.True(Find("RuleInfoPanel").activeSelf);
		Click("RuleInfoPanel/Background/closeButton");
		Assert.False(Find("RuleInfoPanel").activeSelf);
		Click("NamePanel/ChangeNameButton");
		Assert.NotNull(GameObject.Find("NikeName"));
		// Saving a new name and sending PLAYERDATACHANGE refreshes the lobby's name text without
		// reopening it.
		SaveManager.Instance.SavePlayerNetName("Wolf");
		vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
		Assert.Equal("Wolf", TextAt("PVP_BaseUI/NamePanel/NameText"));
		Click("AwardButton");
		Assert.True(Find("RewardPanel").activeSelf);
		Click("ShopButton");
		// The shop button opens the shop on its second page, and no first page exists.
		Assert.True(GameObject.Find("NewShop/Page2").activeSelf);
		Assert.Null(GameObject.Find("NewShop/Page1"));
	}
}
