/*
 * Reads month-card reward definitions from the month_card, goods and wpnConfig tables, and passes
 * claim progress and last-claim times to and from SaveManager. Callers reach it through the lazily
 * created static Internals instance. Each reward reader builds fresh MonthCard values and a fresh
 * list on every call, and also keeps the latest ones in the private fields. The two last-claim
 * checks read a saved time back through the Get...R methods and compare it with the supplied
 * current time via the inherited DateDiffDay, so a Save...R call is what changes their result.
 */
using GameDefine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System.Collections.Generic;
using System;


public class MonthCardMag : PopGiftManager
{
    //订阅次数类型
    public enum EN_MonthCardType
    {
        /// <summary>
        /// The integer values double as row keys in the month_card table: each reader casts the
        /// member to int and then to a string, so EN_COMMONCMCC selects row "1" and
        /// EN_SUPREMACYCMCC selects row "2". EN_NULL is not used as a key anywhere in this class.
        /// </summary>
        EN_NULL = 0,
        EN_COMMONCMCC = 1,//平凡月卡
        EN_SUPREMACYCMCC = 2,//至尊月卡
        EN_CUCC = 3,//联通月卡
        EN_CTCC = 4,//电信月卡
    }

    //限时月卡
    public struct MonthCard
    {
        /// <summary>
        /// Type, id and count of the rewarded object, filled column by column from a table row; the
        /// prize cells pass objectId to IconManager to pick the icon.
        /// </summary>
        public ObjectInfo monthObjectInfo;
        /// <summary>
        /// Display text for the reward; the prize cells put this, not the count, into their NumText
        /// label.
        /// </summary>
        public ObscuredString monthObjectName;
    }

    //平凡月卡奖励
    private List<MonthCard> m_FCMonthCardObjectList;
    //至尊月卡奖励
    private List<MonthCard> m_FSMonthCardObjectList;
    //普通月卡首奖奖励
    private MonthCard m_monthFirstCEveryCardStruct;
    //至尊月卡首奖奖励
    private MonthCard m_monthFirstSEveryCardStruct;
    //普通月卡每日奖励
    private MonthCard m_monthFirstCCardStruct;
    //至尊月卡每日奖励
    private MonthCard m_monthFirstSCardStruct;

    //游戏内部调用接口，数据在游戏秒表哪一行是固定的
    static private MonthCardMag internals = null;
    /// <summary>
    /// Creates the shared instance on first read. The setter can swap in another instance or null,
    /// and a null is replaced by a new one on the next read.
    /// </summary>
    static public MonthCardMag Internals
    {
        get
        {
            if (internals == null)
            {
                internals = new MonthCardMag();
            }
            return internals;
        }
        set
        {
            internals = value;
        }
    }


    #region mData中直接保存
    /// <summary>
    /// 存储平凡用户领取礼包阶段信息的n
    /// </summary>
    public void SetCommonCmcc(ObscuredInt i)
    {
        SaveManager.Instance.SaveCommonCmcc(i);
    }
    public int GetCommonCmcc()
    {
        // Returned as int through ObscuredInt's implicit conversion; the other getters in this
        // region do the same, and nothing here changes or checks the stored value.
        ObscuredInt i = SaveManager.Instance.GetCommonCmcc();
        return i;
    }
    /// <summary>
    /// 存储高级用户领取礼包阶段信息的n
    /// </summary>
    public void SetSupremacyCmcc(ObscuredInt i)
    {
        SaveManager.Instance.SaveSupremacyCmcc(i);
    }
    public int GetSupremacyCmcc()
    {
        ObscuredInt i = SaveManager.Instance.GetSupremacyCmcc();
        return i;
    }
    /// <summary>
    /// 存储ctcc的天数
    /// </summary>
    public void SetCtcc(ObscuredInt i)
    {
        SaveManager.Instance.SaveCtcc(i);
    }
    public int GetCtcc()
    {
        ObscuredInt i = SaveManager.Instance.GetSaveCtcc();
        return i;
    }
    /// <summary>
    /// 存储cucc的天数
    /// </summary>
    public void SetCucc(ObscuredInt i)
    {
        SaveManager.Instance.SaveCucc(i);
    }
    public int GetCucc()
    {
        ObscuredInt i = SaveManager.Instance.GetCucc();
        return i;
    }
    #endregion
    #region mData中不可以直接保存
    //平凡月卡
    public void SaveCommonCmccR(string enterTime)
    {
        // Stores the time as whatever string the caller passes. OwnCommonCardPannel passes
        // GlobalData.CurrentTime.ToString(), and GetCommonCmccR hands back a DateTime that
        // IsCommonSetLastSign compares with the current time.
        SaveManager.Instance.SaveCommoncmccReceive(enterTime);
    }
    public DateTime GetCommonCmccR()
    {
        DateTime dt = SaveManager.Instance.GetCommonCmccReceive();
        return dt;
    }

    //至尊月卡
    public void SaveSupremeCmccR(string enterTime)
    {
        // Written here and read back by GetSupremeCmccR, which IsSupremacySetLastSign treats as
        // the last claim time.
        SaveManager.Instance.SaveSupremacycmccR(enterTime);
    }
    public DateTime GetSupremeCmccR()
    {
        DateTime dt = SaveManager.Instance.GetSupremacyCmccR();
        return dt;
    }
    public void SaveCtccR(string enterTime)
    {
        SaveManager.Instance.SaveCtccR(enterTime);
    }
    public DateTime GetCtccR()
    {
        DateTime dt = SaveManager.Instance.GetCtccR();
        return dt;
    }
    public void SaveCmccR(string enterTime)
    {
        SaveManager.Instance.SaveCmccR(enterTime);
    }
    public DateTime GetCmccR()
    {
        DateTime dt = SaveManager.Instance.GetCmccR();
        return dt;
    }
    #endregion

    #region  读取奖励数据
    //读取平凡月卡每天奖励
    public List<MonthCard> GetFCeverydayAward()
    {
        // A new list is created on every call, so a list returned earlier is not changed by a
        // later call; the field only keeps the most recent one.
        m_FCMonthCardObjectList = new List<MonthCard>();

        // The first slot comes from row "1" in the items_type1, items_id1, items_num1 and
        // items_name1 columns; the type column's int is cast to EN_ObjectType.
        m_monthFirstCEveryCardStruct = new MonthCard();
        
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_type1");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_id1");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_num1");
        m_monthFirstCEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_name1");
        // MonthCard is a struct, so Add stores a copy of the current value, and re-creating the
        // field below starts the second entry from defaults.
        m_FCMonthCardObjectList.Add(m_monthFirstCEveryCardStruct);

        // The second slot uses the columns ending in 2, so the list always has exactly two
        // entries.
        m_monthFirstCEveryCardStruct = new MonthCard();
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_type2");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_id2");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_num2");
        m_monthFirstCEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_name2");
        m_FCMonthCardObjectList.Add(m_monthFirstCEveryCardStruct);


        return m_FCMonthCardObjectList;
    }
    //读取平凡月卡首奖奖励
    public MonthCard GetFCFirstAward()
    {
        // Reset to defaults first, so no value from an earlier call carries into the branch that
        // fills fewer sources.
        m_monthFirstCCardStruct = new MonthCard();
        ObscuredInt id;
        // When BuyManager reports e_WelfareMonthCard as owned, the repeated_* columns of
        // month_card row "1" are used. Otherwise the reward comes from the goods entry keyed by
        // the enum member's name, because ToString on an enum gives "e_WelfareMonthCard" rather
        // than a number.
        if (BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_WelfareMonthCard))
        {
            m_monthFirstCCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "repeated_type");
            m_monthFirstCCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "repeated_id");
            m_monthFirstCCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "repeated_num");
            m_monthFirstCCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "repeated_name");
        }
        else
        {   m_monthFirstCCardStruct.monthObjectInfo.objectType = EN_ObjectType.ObjectWeapen;
            // In this branch the type is fixed to ObjectWeapen, and the goods columns object_ID_1
            // and object_nub_1 give the id and the count.
            id = goods.Instance().getIntById(BuyManager.EN_KindType.e_WelfareMonthCard.ToString(), "object_ID_1");
            m_monthFirstCCardStruct.monthObjectInfo.objectId = id; 
            m_monthFirstCCardStruct.monthObjectInfo.objectNum = goods.Instance().getIntById(BuyManager.EN_KindType.e_WelfareMonthCard.ToString(), "object_nub_1");

            // The name comes from wpnConfig, keyed by the id just read in string form, so the
            // goods entry's object id has to be a wpnConfig row too.
            m_monthFirstCCardStruct.monthObjectName = wpnConfig.Instance().getById(id.ToString(), "wpn_name");
        }

        return m_monthFirstCCardStruct;
    }

    //读取平凡月卡每天奖励
    public List<MonthCard> GetEverydayAward()
    {
        // Reads the same row ("1") and columns as GetFCeverydayAward and returns a new two-entry
        // list; OwnCommonCardPannel calls this one each time it is enabled.
        m_FCMonthCardObjectList = new List<MonthCard>();

        m_monthFirstCEveryCardStruct = new MonthCard();

        m_monthFirstCEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_type1");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_id1");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_num1");
        m_monthFirstCEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_name1");
        m_FCMonthCardObjectList.Add(m_monthFirstCEveryCardStruct);

        m_monthFirstCEveryCardStruct = new MonthCard();
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_type2");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_id2");
        m_monthFirstCEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_num2");
        m_monthFirstCEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_name2");
        m_FCMonthCardObjectList.Add(m_monthFirstCEveryCardStruct);

        return m_FCMonthCardObjectList;
    }
    //读取至尊月卡每天奖励

    public List<MonthCard> GetFSeverydayAward()
    {
        // Same two-slot read as the common version, but from row "2" (EN_SUPREMACYCMCC), into the
        // list and working field kept for the supremacy card.
        m_FSMonthCardObjectList = new List<MonthCard>();

        m_monthFirstSEveryCardStruct = new MonthCard();
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_type1");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_id1");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_num1");
        m_monthFirstSEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_name1");
        m_FSMonthCardObjectList.Add(m_monthFirstSEveryCardStruct);

        m_monthFirstSEveryCardStruct = new MonthCard();
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_type2");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_id2");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_num2");
        m_monthFirstSEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "items_name2");
        m_FSMonthCardObjectList.Add(m_monthFirstSEveryCardStruct);


        return m_FSMonthCardObjectList;
    }
    //读取至尊月卡首奖奖励
    public MonthCard GetFSFirstAward()
    {
        m_monthFirstSCardStruct = new MonthCard();
        ObscuredInt id;
        // Mirrors GetFCFirstAward for the supremacy card. Owning e_HonourMonthCard selects the
        // repeated_* columns of row "2"; otherwise the reward is a weapon from the goods entry
        // named "e_HonourMonthCard", with its name taken from wpnConfig.
        if (BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_HonourMonthCard))
        {

            m_monthFirstSCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "repeated_type");
            m_monthFirstSCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "repeated_id");
            m_monthFirstSCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "repeated_num");
            m_monthFirstSCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_SUPREMACYCMCC).ToString(), "repeated_name");
        }
        else
        {
            m_monthFirstSCardStruct.monthObjectInfo.objectType = EN_ObjectType.ObjectWeapen;
            id = goods.Instance().getIntById(BuyManager.EN_KindType.e_HonourMonthCard.ToString(), "object_ID_1");
            m_monthFirstSCardStruct.monthObjectInfo.objectId = id; 
            m_monthFirstSCardStruct.monthObjectInfo.objectNum = goods.Instance().getIntById(BuyManager.EN_KindType.e_HonourMonthCard.ToString(), "object_nub_1");

            m_monthFirstSCardStruct.monthObjectName = wpnConfig.Instance().getById(id.ToString(), "wpn_name");
        }

        return m_monthFirstSCardStruct;
    }

    //联通电信每天奖励
    public List<MonthCard> GetCEverydayAward()
    {
        // Reads row "1", the EN_COMMONCMCC row, exactly as GetEverydayAward does, but stores the
        // result in the supremacy list field, replacing whatever GetFSeverydayAward left there.
        m_FSMonthCardObjectList = new List<MonthCard>();

        m_monthFirstSEveryCardStruct = new MonthCard();

        m_monthFirstSEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_type1");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_id1");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_num1");
        m_monthFirstSEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_name1");
        m_FSMonthCardObjectList.Add(m_monthFirstSEveryCardStruct);

        m_monthFirstSEveryCardStruct = new MonthCard();
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectType = (EN_ObjectType)month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_type2");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectId = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_id2");
        m_monthFirstSEveryCardStruct.monthObjectInfo.objectNum = month_card.Instance().getIntById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_num2");
        m_monthFirstSEveryCardStruct.monthObjectName = month_card.Instance().getById(((int)EN_MonthCardType.EN_COMMONCMCC).ToString(), "items_name2");
        m_FSMonthCardObjectList.Add(m_monthFirstSEveryCardStruct);

        return m_FSMonthCardObjectList;
    }
    #endregion

    #region 判断相关
    //判断普通月卡上次领取时间
    public bool IsCommonSetLastSign(DateTime curTime)
    {
        DateTime lastSignTime = GetCommonCmccR(); 
        // Any kk below 1, negative values included, gives false. For example, kk = 0 returns false
        // and kk = 3 returns true.
        int kk = DateDiffDay(curTime, lastSignTime);
        // True from the next calendar day on: DateDiffDay counts whole calendar days.
        if (kk >= 1)
        {
            return true;
        }
        return false;
    }
    //判断至尊月卡上次领取时间
    public bool IsSupremacySetLastSign(DateTime curTime)
    {
        // Reads the supremacy card's own saved time, so claiming the common card has no effect on
        // this check.
        DateTime lastSignTime = GetSupremeCmccR();
        int kk = DateDiffDay(curTime, lastSignTime);

        // Same threshold as the common card: true from the next calendar day on.
        if (kk >= 1)
        {
            return true;
        }
        return false;
    }
    #endregion
}
