/*
 * Shows a purchase pop-up for one BuyManager kind and routes the player's choice to a real-money,
 * diamond or honor payment. ShowAndCreate looks up the kind. For showType 1 it only pushes an SDK
 * point; for showType 2 to 5 it instantiates the prefab through Create and calls ShowUI. ShowUI
 * swaps in a substitute kind from GetOppsiteInfo and shows at most one of its panels. Each show
 * path stores the kind in m_kindInfo, which the buy and close handlers read later, so ShowUI must
 * run before any click. GetPosID maps the global POP_PLACE to a position ID string and clears the
 * shared static m_isDeficiency flag when it uses it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// 弹窗礼包管理（大图礼包弹窗）
/// </summary>
public class PresentModel : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares it and it outlives the pop-up. BuyGoods raises it when a
    /// diamond payment fails. GetPosID clears it once it reports the shortfall position, and
    /// ClickButton and the real-money path reset it.
    /// </summary>
    public static bool m_isDeficiency = false;  //判断是否因为钻石不足而弹窗窗口
    string m_posID;     //弹出窗口的相关ID
    /// <summary>
    /// Set only by SetBuyState. Update checks it each frame and asks PopUiManager to remove this
    /// pop-up while it is true.
    /// </summary>
    bool m_isRemove;    //判断 购买成功之后，去除弹窗窗口

    private Image m_preBoard;           //预制图片背景挂载

    /// <summary>
    /// Filled by whichever show path ran. The buy and close handlers read its kindId, goodUnit and
    /// goodPrice, so it holds default values until ShowUI has run.
    /// </summary>
    private BuyManager.KindsInfo m_kindInfo;    //当前物品的相关信息
    /// <summary>
    /// Set only by ShowFour. CurrencyPay writes CurBuyNumber on it and reads its Name and
    /// GoodsType.
    /// </summary>
    private HonorGoods m_goodsData;     //四号商店中显示需要的数据

    private GameObject m_giftBoard;     //带按钮的礼包显示部分
    private Text m_titleText;           //礼包名称的显示
    private Button m_closeButton;       //关闭按钮
    private Button m_buyButton;         //礼包购买按钮
    private HorizontalLayoutGroup m_grid;       //礼包中 显示物品的Layout
    /// <summary>
    /// A template child inside the grid. ShowGift hides it and clones it once per reward entry.
    /// </summary>
    private AwardItem m_itemPrefab;             //礼包中 显示物品的Prefab
    private Text m_desText;             //物品的介绍内容


    private GameObject m_thirdGo;                   //三方购买的界面挂载
    private Image thirdIconImage;                   //图片预制资源
    private Button thirdSmsButton;                  //短信支付
    private Button thirdAlipayButton;               //支付宝支付
    private Button thirdWechatButton;               //微信支付
    private Button thirdCloseButton;                //关闭按钮

    private Text thirdSmsText;                      //短信支付需要的钱
    private Text thirdAlipayText;                   //支付宝支付需要的钱
    private Text thirdWechatText;                   //微信支付需要的钱

    private GameObject m_exchangeGo;                //兑换的界面挂载
    private Image m_exchangeIconImage;              //图片背景
    private Text m_exchangePriceText;               //兑换需要的钱的数量

    private Image m_newPreBoard;          //新的图片背景
    private GameObject m_newPreGo;        //新的图片显示

    void Awake()
    {
        // Every panel is found by its path under CurUi. If a child is renamed in the prefab, Find
        // returns null and the GetComponent call on it throws.
        m_preBoard = transform.Find("CurUi/PreBoard").GetComponent<Image>();

        m_newPreGo = transform.Find("CurUi/NewPreBoard").gameObject;
        m_newPreBoard = transform.Find("CurUi/NewPreBoard").GetComponent<Image>();

        m_exchangeGo = transform.Find("CurUi/ExchangeBoard").gameObject;
        m_exchangeIconImage = transform.Find("CurUi/ExchangeBoard").GetComponent<Image>();
        m_exchangePriceText = transform.Find("CurUi/ExchangeBoard/BuyButton/PriceText").GetComponent<Text>();

        m_giftBoard = transform.Find("CurUi/GiftBoard").gameObject;
        m_titleText = m_giftBoard.transform.Find("TitleText").GetComponent<Text>();
        m_closeButton = m_giftBoard.transform.Find("CloseButton").GetComponent<Button>();
        m_buyButton = m_giftBoard.transform.Find("BuyButton").GetComponent<Button>();
        m_grid = m_giftBoard.transform.Find("Grid").GetComponent<HorizontalLayoutGroup>();
        m_itemPrefab = m_giftBoard.transform.Find("Grid/awardItem").GetComponent<AwardItem>();
        m_desText = m_giftBoard.transform.Find("DesText").GetComponent<Text>();
        // The gift panel starts hidden. The other panels keep their authored state until ShowUI
        // hides them.
        m_giftBoard.SetActive(false);
        // The gift panel's buy button and the third panel's SMS button both go through ShopBuy,
        // which pays with the SDK's default payment. Both close buttons share ClickButton.
        m_buyButton.onClick.AddListener(ShopBuy);
        m_closeButton.onClick.AddListener(ClickButton);

        m_thirdGo = transform.Find("CurUi/ThirdBoard").gameObject;
        thirdIconImage = transform.Find("CurUi/ThirdBoard/IconImage").GetComponent<Image>();
        thirdSmsButton = transform.Find("CurUi/ThirdBoard/SmsButton").GetComponent<Button>();
        thirdAlipayButton = transform.Find("CurUi/ThirdBoard/AlipayButton").GetComponent<Button>();
        thirdWechatButton = transform.Find("CurUi/ThirdBoard/WechatButton").GetComponent<Button>();
        thirdCloseButton = transform.Find("CurUi/ThirdBoard/CloseButton").GetComponent<Button>();

        thirdSmsText = transform.Find("CurUi/ThirdBoard/SmsButton/Text").GetComponent<Text>();
        thirdAlipayText = transform.Find("CurUi/ThirdBoard/AlipayButton/Text").GetComponent<Text>();
        thirdWechatText = transform.Find("CurUi/ThirdBoard/WechatButton/Text").GetComponent<Text>();

        thirdSmsButton.onClick.AddListener(ShopBuy);
        // These two buttons bypass ShopBuy and pass their own EN_PAYMENT value straight to
        // BuyGoods.
        thirdAlipayButton.onClick.AddListener(() => { BuyGoods(EN_PAYMENT.Alipay); });
        thirdWechatButton.onClick.AddListener(() => { BuyGoods(EN_PAYMENT.Wechat); });
        thirdCloseButton.onClick.AddListener(ClickButton);

        // Registered here and unregistered in OnDestroy, so the handler is attached only while
        // this component exists.
        vp_GlobalEvent.Register(EventName.BUYSTATE, SetBuyState);
    }
    void OnDestroy()
    {
        vp_GlobalEvent.Unregister(EventName.BUYSTATE, SetBuyState);

        BuyManager.GetInstance().ClearReturnBuy();
        m_buyButton.onClick.RemoveAllListeners();
        m_closeButton.onClick.RemoveAllListeners();
    }
    void Update()
    {
        if (m_isRemove)
        {
            PopUiManager.GetInstance().RemovePopUI(gameObject);
        }
    }
    /// <summary>
    /// 显示当前的弹窗,当前显示的处理方式为开始消息推送
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static GameObject ShowAndCreate(BuyManager.EN_KindType type)
    {
        // CurBuyKindType is recorded before the switch. Paths that open no window still leave
        // BuyManager pointing at this kind.
        BuyManager.KindsInfo tempInfo = BuyManager.GetInstance().GetKindsById(type);
        BuyManager.GetInstance().CurBuyKindType = tempInfo.kindId;

        PresentModel tempModel = null;
        // showType 0 returns null without doing anything. showType 1 reports an SDK point with the
        // buy ID, position and level, then returns null. Values 2 to 5 build the window, and any
        // other value falls through and returns null.
        switch (tempInfo.showType)
        {
            case 0: break;
            case 1:
                string YouID = BuyManager.GetInstance().GetBuyIdBuKindId(tempInfo.kindId);
                string tempPosID = GetPosID(tempInfo);
                // GetPosID may clear m_isDeficiency here, so a later GetPosID call for the same
                // purchase no longer sees the shortfall flag.
                string level = SdkDataManager.GetLevel(tempPosID);          //关卡消息上传
                PushManager.Instance.PushSDKPoint(YouID, tempPosID, level, (int)NewPayManager.Instance.GetSdkName());
                break;

            case 2:
            case 3:
            case 4:
            case 5:
                // Awake has only wired the panels and no kind is stored yet, so ShowUI must follow
                // Create.
                tempModel = Create();
                tempModel.ShowUI(tempInfo);
                break;
        }
        if (tempModel != null)
        {
            return tempModel.gameObject;
        }
        return null;
    }
    /// <summary>
    /// 创建当前弹窗界面
    /// </summary>
    /// <returns></returns>
    public static PresentModel Create()
    {
        // Loads the prefab from Resources and instantiates a new copy on each call. If the load
        // returns null, Instantiate throws.
        GameObject resObj = Instantiate(Resources.Load("common/PresentModel")) as GameObject;
        return resObj.GetComponent<PresentModel>();
    }
    /// <summary>
    /// 根据弹窗信息，获取弹窗页面
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static string GetPosID(BuyManager.KindsInfo info)
    {
        // "0" is returned when POP_PLACE matches none of the cases below.
        string tempPosID = "0";
        // The position comes from the global POP_PLACE alone, except in two branches. The fight
        // branch also checks the deficiency flag, and the shop group checks both the kind and the
        // flag.
        switch (DataReportManager.instance.POP_PLACE)
        {
            case DataReportManager.EN_ITEMSOURCE.ITEM_FIGHT:                                //#战斗中
                // Consumes the flag, so the shortfall position is reported once per deficiency and
                // later calls fall back to SdkDataManager.pos_zhanDou.
                if (m_isDeficiency)
                {
                    tempPosID = SdkDataManager.pos_buZu;
                    m_isDeficiency = false;

                }
                else
                    tempPosID = SdkDataManager.pos_zhanDou;
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_SHOP:                                 //#商店
            case DataReportManager.EN_ITEMSOURCE.ITEM_NOSTRENGTH:               //体力不足
            case DataReportManager.EN_ITEMSOURCE.ITEM_WEAPONUPSTAR:             //武器升星界面
            case DataReportManager.EN_ITEMSOURCE.ITEM_MAINDIAMOND:               //#主界面钻石
            case DataReportManager.EN_ITEMSOURCE.ITEM_GOLDLOTTERYONCE:
            case DataReportManager.EN_ITEMSOURCE.ITEM_GOLDLOTTERYTEN:
            case DataReportManager.EN_ITEMSOURCE.ITEM_DIAMONDLOTTERYONCE:
            case DataReportManager.EN_ITEMSOURCE.ITEM_DIAMONDLOTTERYTEN:
            case DataReportManager.EN_ITEMSOURCE.ITEM_GOLDLUCKY:
            case DataReportManager.EN_ITEMSOURCE.ITEM_DIAMONDLUCKY:
                // Within these sources, only the listed currency and lottery kinds can yield the
                // shortfall position or "10"; every other kind gets SdkDataManager.pos_zhanDou.
                // Example: an e_SmallGold pop-up from ITEM_SHOP with m_isDeficiency false returns
                // "10".
                if (info.kindId == BuyManager.EN_KindType.e_VeryBigDiamond
                    || info.kindId == BuyManager.EN_KindType.e_BigDiamond
                    || info.kindId == BuyManager.EN_KindType.e_SmallDiamond
                    || info.kindId == BuyManager.EN_KindType.e_VeryBigGold
                    || info.kindId == BuyManager.EN_KindType.e_BigGOld
                    || info.kindId == BuyManager.EN_KindType.e_SmallGold
                    || info.kindId == BuyManager.EN_KindType.e_BigBigDiamond
                    || info.kindId == BuyManager.EN_KindType.e_BigBigGold
                    || info.kindId == BuyManager.EN_KindType.e_GoldLotteryOnce
                    || info.kindId == BuyManager.EN_KindType.e_GoldLotteryTen
                    || info.kindId == BuyManager.EN_KindType.e_DiamondLotteryOnce
                    || info.kindId == BuyManager.EN_KindType.e_DiamondLotteryTen
                    )
                {
                    if (m_isDeficiency)
                    {
                        tempPosID = SdkDataManager.pos_buZu;
                        m_isDeficiency = false;

                    }
                    else
                    {
                        tempPosID = "10";
                    }
                }
                else
                {
                    tempPosID = SdkDataManager.pos_zhanDou;
                }
                break;
            // Both upgrade sources always report the shortfall position, and they leave the flag
            // unchanged.
            case DataReportManager.EN_ITEMSOURCE.ITEM_EQUIPUPGRADE:                 //#装备升级界面
            case DataReportManager.EN_ITEMSOURCE.ITEM_WEAPONUPGRADE:
                tempPosID = SdkDataManager.pos_buZu;
                break;

            case DataReportManager.EN_ITEMSOURCE.ITEM_WEAPON:                               //#进入武器界面
                tempPosID = SdkDataManager.pos_wuQi;
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_successPush:                          //#主城出弹界面successPush
                tempPosID = "1";
                break;

            case DataReportManager.EN_ITEMSOURCE.ITEM_failPush:                                    //#主城出弹界面failPush
                tempPosID = "2";
                break;

            case DataReportManager.EN_ITEMSOURCE.ITEM_shopPush:                                     //#主城出弹界面shoppush
                tempPosID = "4";
                break;

            case DataReportManager.EN_ITEMSOURCE.ITEM_returnPush:                                       //#主城出弹界面returnPush
                tempPosID = "6";
                break;

            case DataReportManager.EN_ITEMSOURCE.ITEM_enterPush:                                          //#主城出弹界面enterPush
                tempPosID = "3";
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_endnessPush:                      //#挑战无尽
                tempPosID = "5";
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_golden_1Push:                         //#挑战黄金
                tempPosID = "7";
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_golden_2Push:                          //挑战精英
                tempPosID = "8";
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_golden_3Push:
                tempPosID = SdkDataManager.pos_shanJin3Tui;
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_MAINGOLD:                 //金币主界面
            case DataReportManager.EN_ITEMSOURCE.ITEM_MAINGIFT:                 //主城界面礼包界面
                tempPosID = "10";
                break;

            case DataReportManager.EN_ITEMSOURCE.ITEM_HONORSHOP:               //荣誉商店
                tempPosID = SdkDataManager.pos_pvpShop;
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_PVPAYSN_SUCCESS_PUSH:               //胜利
                {
                    tempPosID = SdkDataManager.pos_pvpSuccess;
                }
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_PVPAYSN_FAILE_PUSH:                 //失败
                {
                    tempPosID = SdkDataManager.pos_pvpFailure;
                }
                break;
            // Four sources share SdkDataManager.pos_pvpLack.
            case DataReportManager.EN_ITEMSOURCE.ITEM_BASE:
            case DataReportManager.EN_ITEMSOURCE.ITEM_PVPFIGHT:                 //匹配界面
            case DataReportManager.EN_ITEMSOURCE.ITEM_BASEINTERFACE:
            case DataReportManager.EN_ITEMSOURCE.ITEM_CARDBOARD:
                tempPosID = SdkDataManager.pos_pvpLack;
                break;
            case DataReportManager.EN_ITEMSOURCE.ITEM_COMBATFAILUREPAGE:         //战败
                tempPosID = SdkDataManager.pos_FailurePage;
                break;
        }
        return tempPosID;
    }

    /// <summary>
    /// 设置弹出框对应的ID
    /// </summary>
    /// <param name="posID"></param>
    public void SetPosID(string posID)
    {
        m_posID = posID;
    }
    /// <summary>
    /// 判断点击购买按钮后，移除当前窗口
    /// </summary>
    public void SetBuyState()
    {
        // Called through the BUYSTATE global event registered in Awake. It only raises the flag
        // and leaves the removal to Update.
        m_isRemove = true;
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void ClickButton()
    {
        // Reports the close for the stored kind, then removes the pop-up.
        DataReportManager.instance.DataEyeForClose(m_kindInfo.kindId, -1);
        PopUiManager.GetInstance().RemovePopUI(gameObject);
        AudioMusicManager.PlayEffectByID("UI_button");
        // POP_PLACE and the shortfall flag are reset, so the next pop-up's position is not
        // computed from this one's source.
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_WHERE;
        m_isDeficiency = false;
    }
    /// <summary>
    /// 商店购买按钮
    /// </summary>
    public void ShopBuy()
    {
        // Uses the payment the active SDK reports, so these buttons never pick a specific channel
        // themselves.
        BuyGoods(NewPayManager.Instance.GetSdkName());
    }

    /// <summary>
    /// 根据购买物品的属性，显示不同的界面（该界面为一个购买界面）
    /// </summary>
    /// <param name="kindInfo"></param>
    private void ShowUI(BuyManager.KindsInfo kindInfo)
    {
        // The incoming kind is replaced first, so the switch below runs on the substitute's
        // showType. That value can be 0 when no gun slot qualifies, even though ShowAndCreate saw
        // 2 to 5.
        kindInfo = GetOppsiteInfo(kindInfo.kindId);

        // All panels are hidden and UseNewUI is reset first, so only the branch chosen below shows
        // a panel and only case 5 leaves UseNewUI true.
        m_preBoard.gameObject.SetActive(false);
        m_giftBoard.SetActive(false);

        m_thirdGo.SetActive(false);
        m_exchangeGo.SetActive(false);

        m_newPreGo.SetActive(false);
        NewPayManager.Instance.UseNewUI = false;
        //根据ShowType来做标准，0表示没有图片，1表示直接大图商品，2表示是选择框商品，3表示兑换商品，4表示荣誉商店尝试，5表示新UI
        switch (kindInfo.showType)
        {
            case 0:
                // The game is resumed and this object destroyed at once. Unity's overloaded null
                // check in ShowAndCreate then sees tempModel as null, so it returns null.
                PauseGameManager.Instance().ResumeGame();
                DestroyImmediate(gameObject);
                break;
            case 1:
                // A PushManager.ShowType of zero or less picks the single large-image panel. Any
                // positive value picks the panel with separate payment buttons.
                if (PushManager.Instance.ShowType <= 0)
                {
                    CreateSingleModel(kindInfo);
                }
                else
                {
                    ShowThird(kindInfo);
                }
                break;
            case 2:
                ShowGift(kindInfo);
                break;
            case 3:
                ShowExchange(kindInfo);
                break;
            case 4:
                // The kind ID is used as the honor shop goods ID, and ShowFour casts GoodsID back
                // to a kind.
                HonorGoods goodsData = HonorShopManager.Instance.GetDataByGoodsID(kindInfo.kindId);
                ShowFour(goodsData);
                break;
            case 5:
                NewPayManager.Instance.UseNewUI = true;
                ShowNewPreBoard(kindInfo);
                break;
        }
    }

    /// <summary>
    /// 获取某个物品的替代品（具体逻辑需要看服务端）
    /// </summary>
    /// <param name="payID"></param>
    /// <returns></returns>
    private BuyManager.KindsInfo GetOppsiteInfo(BuyManager.EN_KindType payID)
    {
        // info starts as a fresh KindsInfo. The default branch overwrites it, and the gun branch
        // overwrites it or sets e_Null with showType 0, which makes ShowUI destroy the window.
        BuyManager.KindsInfo info = new BuyManager.KindsInfo();
        BuyManager.EN_KindType tempKind = BuyManager.EN_KindType.e_Null;
        BuyManager.KindsInfo tempOp = new BuyManager.KindsInfo();
        switch (payID)
        {
            // A slot qualifies when its equipped gun exists, has a WeaponStar of 6 or less, and
            // GetSameGun for that slot's fixed gun ID returns 0 or less. One qualifying slot is
            // then picked at random.
            case BuyManager.EN_KindType.e_GunExchange:
                {
                    List<BuyManager.EN_KindType> kinds = new List<BuyManager.EN_KindType>();
                    // Reads entries 0 to 2 of m_weaponData, so that list must hold at least three
                    // entries.
                    if (PlayerDataManager.GetInstance().m_weaponData[0].gunData != null
                        && PlayerDataManager.GetInstance().m_weaponData[0].gunData.WeaponStar <= 6
                        && GunDataManager.Instance.GetSameGun(1106) <= 0)
                    {
                        kinds.Add(BuyManager.EN_KindType.e_GunExchangeSlot1);
                    }
                    if (PlayerDataManager.GetInstance().m_weaponData[1].gunData != null
                        && PlayerDataManager.GetInstance().m_weaponData[1].gunData.WeaponStar <= 6
                        && GunDataManager.Instance.GetSameGun(1208) <= 0)
                    {
                        kinds.Add(BuyManager.EN_KindType.e_GunExchangeSlot2);
                    }
                    if (PlayerDataManager.GetInstance().m_weaponData[2].gunData != null
                        && PlayerDataManager.GetInstance().m_weaponData[2].gunData.WeaponStar <= 6
                        && GunDataManager.Instance.GetSameGun(1307) <= 0)
                    {
                        kinds.Add(BuyManager.EN_KindType.e_GunExchangeSlot3);
                    }
                    if (kinds.Count > 0)
                    {
                        // The int overload of Random.Range excludes the upper bound, so the index
                        // always falls inside the list. With two candidates, slots 1 and 3, it
                        // yields 0 or 1.
                        int index = UnityEngine.Random.Range(0, kinds.Count);
                        info = BuyManager.GetInstance().GetKindsById(kinds[index]);
                        // The chosen slot keeps its own display data and unit, but its three
                        // prices come from the kind GetOppsiteID maps it to. Example: if the slot
                        // kind costs 30 and its opposite 20, the window shows and charges 20.
                        tempKind = BuyManager.GetInstance().GetOppsiteID(info.kindId);
                        tempOp = BuyManager.GetInstance().GetKindsById(tempKind);
                        info.goodPrice = tempOp.goodPrice;
                        info.wechatPrice = tempOp.wechatPrice;
                        info.alipayPrice = tempOp.alipayPrice;
                    }
                    else
                    {
                        info.kindId = BuyManager.EN_KindType.e_Null;
                        info.showType = 0;
                    }
                }
                break;
            // The three exchange kinds below use the same price swap as a chosen gun slot, with no
            // eligibility check.
            case BuyManager.EN_KindType.e_LQExchange:
                info = BuyManager.GetInstance().GetKindsById(BuyManager.EN_KindType.e_LQExchange);
                tempKind = BuyManager.GetInstance().GetOppsiteID(info.kindId);
                tempOp = BuyManager.GetInstance().GetKindsById(tempKind);
                info.goodPrice = tempOp.goodPrice;
                info.wechatPrice = tempOp.wechatPrice;
                info.alipayPrice = tempOp.alipayPrice;
                break;
            case BuyManager.EN_KindType.e_GSExchange:
                info = BuyManager.GetInstance().GetKindsById(BuyManager.EN_KindType.e_GSExchange);
                tempKind = BuyManager.GetInstance().GetOppsiteID(info.kindId);
                tempOp = BuyManager.GetInstance().GetKindsById(tempKind);
                info.goodPrice = tempOp.goodPrice;
                info.wechatPrice = tempOp.wechatPrice;
                info.alipayPrice = tempOp.alipayPrice;
                break;
            case BuyManager.EN_KindType.e_FQExchange:
                info = BuyManager.GetInstance().GetKindsById(BuyManager.EN_KindType.e_FQExchange);
                tempKind = BuyManager.GetInstance().GetOppsiteID(info.kindId);
                tempOp = BuyManager.GetInstance().GetKindsById(tempKind);
                info.goodPrice = tempOp.goodPrice;
                info.wechatPrice = tempOp.wechatPrice;
                info.alipayPrice = tempOp.alipayPrice;
                break;
            default:
                // Every other kind is returned as stored, prices unchanged.
                info = BuyManager.GetInstance().GetKindsById(payID);
                break;
        }

        return info;
    }
    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="payment"></param>
    private void BuyGoods(EN_PAYMENT payment)
    {
        // Branches on the stored kind's unit. Any unit other than these three only plays the
        // button sound.
        if (m_kindInfo.goodUnit == GameDefine.EN_UnitType.UnitRMB)
        {
            string tempPosID = GetPosID(m_kindInfo);
            // Real-money purchases hand the kind, position and payment to BuyManager. This branch
            // does not remove the pop-up itself.
            BuyManager.GetInstance().ShopBuy(m_kindInfo.kindId, tempPosID, payment);
            // POP_PLACE and the flag are reset only after GetPosID has read them. Swapping these
            // steps would report the wrong position.
            DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_WHERE;
            m_isDeficiency = false;
        }
        else if (m_kindInfo.goodUnit == GameDefine.EN_UnitType.UnitDiamond)
        {
            // goodPrice is truncated to an obscured int, so a price of 120.5 charges 120 diamonds.
            // DiamondsChange receives the negated cost, and its true result takes the success
            // path.
            ObscuredInt cost = (int)m_kindInfo.goodPrice;
            if (PlayerDataManager.GetInstance().DiamondsChange(-cost))
            {
                // The report carries the balance after the deduction.
                DataReportManager.instance.useDiamond(m_kindInfo.kindId, (int)cost, PlayerDataManager.GetInstance().Diamonds);
                vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
                PopUiManager.GetInstance().RemovePopUI(gameObject);
                // The pop-up is removed before the goods are added, and the grant is reported with
                // ITEM_SHOP as its source.
                BuyManager.GetInstance().AddObject(m_kindInfo.kindId, DataReportManager.EN_ITEMSOURCE.ITEM_SHOP);
            }
            else
            {
                // The flag and POP_PLACE are set before ShowDiamondGift is called, so code run by
                // that call reads the new values. This pop-up is removed afterwards.
                m_isDeficiency = true;
                DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_DIALOGOPEN;
                PopUiManager.GetInstance().ShowDiamondGift(cost);
                PopUiManager.GetInstance().RemovePopUI(gameObject);
            }
        }
        else if (m_kindInfo.goodUnit == GameDefine.EN_UnitType.UnitHonor)
        {
            // Honor purchases rely on m_goodsData, which only ShowFour sets.
            this.CurrencyPay();
        }
        AudioMusicManager.PlayEffectByID("UI_button");
    }


    /// <summary>
    /// 如果是比较老的弹窗礼包，调用后面的函数即可
    /// </summary>
    /// <param name="kindInfo"></param>
    private void CreateSingleModel(BuyManager.KindsInfo kindInfo)
    {
        m_kindInfo = kindInfo;
        m_preBoard.gameObject.SetActive(true);
        // The sprite is looked up by preName, and SetNativeSize resizes the image to it, so the
        // panel's size follows the art.
        m_preBoard.sprite = IconManager.Instance.GetSpriteByImgName(m_kindInfo.preName);
        m_preBoard.SetNativeSize();
    }
    /// <summary>
    /// nature版本新UI实现
    /// </summary>
    /// <param name="kindInfo"></param>
    private void ShowNewPreBoard(BuyManager.KindsInfo kindInfo)
    {

        m_kindInfo = kindInfo;
        m_newPreGo.SetActive(true);
        // Replace swaps every "presentUI" for "NewPresentUI", case-sensitively. For example,
        // "presentUI_3" becomes "NewPresentUI_3". A name without that substring is used unchanged.
        string name = m_kindInfo.preName.Replace("presentUI", "NewPresentUI");
        m_newPreBoard.sprite = IconManager.Instance.GetSpriteByImgName(name);
        m_newPreBoard.SetNativeSize();

    }
    /// <summary>
    /// 兑换界面实现
    /// </summary>
    /// <param name="kindInfo"></param>
    private void ShowExchange(BuyManager.KindsInfo kindInfo)
    {
        m_kindInfo = kindInfo;
        m_exchangeGo.SetActive(true);
        m_exchangeIconImage.sprite = IconManager.Instance.GetSpriteByImgName(m_kindInfo.preName);
        m_exchangeIconImage.SetNativeSize();
        // goodPrice is shown as is with a currency suffix; a value of 6 displays as 6元.
        m_exchangePriceText.text = m_kindInfo.goodPrice + "元";
    }
    private void ShowGift(BuyManager.KindsInfo kindInfo)
    {
        m_kindInfo = kindInfo;
        m_giftBoard.SetActive(true);

        m_titleText.text = m_kindInfo.decribe;
        // One AwardItem is cloned per objList entry. The template is hidden first so it does not
        // show as an extra item.
        int count = m_kindInfo.objList.Count;
        m_itemPrefab.gameObject.SetActive(false);
        m_desText.text = m_kindInfo.goodDes;
        GameObject tempObj = null;
        for (int i = 0; i < count; i++)
        {
            tempObj = GameObject.Instantiate(m_itemPrefab.gameObject);
            tempObj.SetActive(true);
            // SetParent keeps the world position by default, so local position, rotation and scale
            // are reset afterwards to line the clone up in the layout.
            tempObj.transform.SetParent(m_grid.transform);
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.transform.localEulerAngles = Vector3.zero;
            tempObj.transform.localScale = Vector3.one;
            tempObj.GetComponent<AwardItem>().UpdateUI(m_kindInfo.objList[i]);
        }
    }
    private void ShowThird(BuyManager.KindsInfo kindInfo)
    {
        m_kindInfo = kindInfo;
        m_thirdGo.SetActive(true);

        thirdIconImage.sprite = IconManager.Instance.GetSpriteByImgName(m_kindInfo.preName);
        thirdIconImage.SetNativeSize();

        // Each button shows its own price field, and GetOppsiteInfo may have replaced all three.
        thirdSmsText.text = m_kindInfo.goodPrice.ToString() + "元";
        thirdAlipayText.text = m_kindInfo.alipayPrice.ToString() + "元";
        thirdWechatText.text = m_kindInfo.wechatPrice.ToString() + "元";
    }
    private void ShowFour(HonorGoods goodsData)
    {
        // Shows no panel itself; it hides three panels and builds m_kindInfo by casting GoodsID
        // back to a kind, which CurrencyPay later reads.
        m_goodsData = goodsData;

        m_preBoard.gameObject.SetActive(false);
        m_giftBoard.SetActive(false);

        m_thirdGo.SetActive(false);

        m_kindInfo = BuyManager.GetInstance().GetKindsById((BuyManager.EN_KindType)m_goodsData.GoodsID);

    }




    /// <summary>
    /// 荣誉商店是否可购买
    /// </summary>
    private void CurrencyPay()
    {
        // Both sides are compared as floats, and an equal amount is enough. Example: with 500
        // honor and a price of 500 the purchase goes through.
        if ((float)CurrencyManager.Instance.Honor >= (float)m_kindInfo.goodPrice)
        {
            // CurBuyNumber is refreshed from the saved count for this kind before honor is changed
            // and the goods are added.
            m_goodsData.CurBuyNumber = (uint)SaveManager.Instance.LoadSGoodById((int)m_kindInfo.kindId).m_count;
            CurrencyManager.Instance.AddHonor((float)m_kindInfo.goodPrice, (int)CurrencyManager.AddHonorGoodsSource.HONOR_LOG_SRC_STORE_BUY);
            DataReportManager.instance.CostHonorBuy(m_goodsData.Name);
            // GoodsType 1 also reports a gun purchase.
            if (m_goodsData.GoodsType == 1)
            {
                DataReportManager.instance.BuyGun(m_goodsData.Name, 5);
            }
            BuyManager.GetInstance().AddObject(m_kindInfo.kindId, DataReportManager.EN_ITEMSOURCE.ITEM_DIALOGOPEN);
        }
        else
        {
            // Not enough honor opens the honor gift for the current POP_PLACE and leaves this
            // pop-up open.
            PopUiManager.GetInstance().ShowHonorGift(DataReportManager.instance.POP_PLACE);
        }

    }
}
