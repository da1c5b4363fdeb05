/*
 * Builds and runs the battle HUD for whichever mode GlobalLevelData reports. On Awake it stores
 * itself as the static instance, finds the joystick, the UI camera and the FPS camera controller,
 * and then loads mode-specific prefabs from Resources under its own transform. The same mode
 * checks decide which vp_GlobalEvent handlers Awake registers and OnDestroy removes, so the two
 * chains must stay in step. Event handlers spawn short-lived popups for score, drops and new
 * levels, animate them with DOTween and destroy them through TimerUtil or tween callbacks. It also
 * keeps a gold counter, forwards bullet and weapon clicks to child components, and grants the
 * event mask by priority.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LogSystem;
using CodeStage.AntiCheat.ObscuredTypes;

public class BattleUIManager : MonoBehaviour {
    /// <summary>
    /// Priority for HideEventMask: a request takes effect only when its value is less than or equal
    /// to the current holder's, so lower values outrank higher ones. E_Top at -100 beats every
    /// other entry, and E_commom at 12 is the weakest entry and the resting state.
    /// </summary>
    public enum HideMaskType{
		E_Top=-100,
        E_Camera = 0,
        E_CameraRoot = 1,
        E_PlayerRoot = 2,
        E_Player = 3,
        E_GameMode = 4,
        E_EnemyMan = 5,
        E_BulletEffect = 6,
        E_Reborn = 7,
        E_Pause = 8,
        E_HP = 9,
		E_BulletBtn = 10,
        E_Arrive = 11,
        E_commom = 12
    }

	/// <summary>
	/// Set in Awake, so it is null until this component has awoken; if a second instance awakes, it
	/// replaces the first.
	/// </summary>
	private static BattleUIManager m_instance;	

	public  static BattleUIManager Instance{
		get{return m_instance;}
	}
	/// <summary>
	/// This component's own transform: the parent of every prefab made through InitUI and the root
	/// for path lookups such as "itemManager/item_N".
	/// </summary>
	private Transform m_joyRoot;
	public Transform JoyRoot{
		get{return m_joyRoot;}
	}
	
	/// <summary>
	/// Found among the children in Awake; the bullet clicks, Fire and FixedUpdate all read it.
	/// </summary>
	AddBulletButtonPress		 			m_AddBulletButton;
	ChangeWeapon				 			m_changeWeapon;
	AddBulletButtonPress		 			m_addBulletScript;
    GoldUITopManager            m_GoldUITop;
    UIBattleCollect             m_CollectPanel;
    ShowTips m_showTips;
    GameObject m_EventMask;
    int BulletState;
    /// <summary>
    /// The three text fields are assigned in ModifyUI only in infinite mode, and m_waveDesT in
    /// Golden1 as well; Start and ShowScore dereference m_scoreT, so those paths depend on infinite
    /// mode.
    /// </summary>
    Text m_scoreT;
    Text m_highestScoreT;
    Text m_waveDesT;
    /// <summary>
    /// Current holder of the event mask; it starts at the weakest priority so that any request can
    /// claim the mask.
    /// </summary>
    HideMaskType m_hideMaskType = HideMaskType.E_commom;

    /// <summary>
    /// Order matters here: m_joyRoot must be set before ModifyUI, because InitUI parents to it, and
    /// the mask must be found before HideEventMask runs.
    /// </summary>
    void Awake(){
		m_instance=this;
		m_joyRoot = this.transform;

		m_AddBulletButton = GetComponentInChildren<AddBulletButtonPress>();
		m_changeWeapon = GetComponentInChildren<ChangeWeapon>();
		// If "joyStickControl" is absent, m_Joystick stays null; SetJoyActive checks for that,
		// while GetJoystick and SetTouchEnable use it directly.
		m_sceneui = GameObject.Find("joyStickControl");
		if(m_sceneui!=null){
			m_Joystick = m_sceneui.GetComponent<Joystick>();
			if(m_Joystick==null){
				LogSystem.Logger.LogError("Get Joystick fail");
			}				
		}
		// Each camera reference is looked up by name or from Camera.main only when it is still
		// unset.
		if(m_UICamera==null){
			m_UICamera = GameObject.Find("UICamera").GetComponent<Camera>();
		}
		if(m_camCtl==null){
			m_camCtl = Camera.main.gameObject.GetComponent<FPSCameraController>();
		}
		ModifyUI();

        // The call below hides the mask. Since both sides are E_commom, 12 <= 12 passes, and the
        // holder is left at E_commom.
        m_EventMask = GameObject.Find("eventPanel").transform.Find("eventImage").gameObject;
        HideEventMask(true, HideMaskType.E_commom);

        // The first matching branch wins, so Golden1 is tested before story mode. Every
        // registration here needs a matching Unregister in the same branch of OnDestroy.
        if (GlobalLevelData.Instance.IsInfinite())
        {
            vp_GlobalEvent<EnemyModel,int,int>.Register(EventName.SCORE_SHOW,ShowScore);
            vp_GlobalEvent.Register(EventName.PLAYER_FIRST_ARRIVED,ShowNewLevel);
            vp_GlobalEvent.Register(EventName.CREATE_DRONE_SKILL, CreateDroneSkill);
            vp_GlobalEvent<ObscuredBool, ObscuredString>.Register(EventName.SHOW_DRONE_SKILL_TEXT, ShowDroneSkillText);
        }
        else if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden1)
        {
            vp_GlobalEvent.Register(EventName.PLAYER_FIRST_ARRIVED, ShowNewLevel);
        }
        else if (GlobalLevelData.Instance.IsStory())
        {
            vp_GlobalEvent<DropItem>.Register(EventName.DROPITEM, ShowDropDes);
            vp_GlobalEvent.Register(EventName.PLAYER_FIRST_ARRIVED, CheckMaxCELeaseWeapon);
            vp_GlobalEvent.Register(EventName.CREATE_DRONE_SKILL, CreateDroneSkill);
            vp_GlobalEvent<ObscuredBool, ObscuredString>.Register(EventName.SHOW_DRONE_SKILL_TEXT, ShowDroneSkillText);
            CreateCollectUI();

        }
        else if (GlobalLevelData.Instance.IsBalloon())
        {
            vp_GlobalEvent<int>.Register(EventName.CREATE_CATDOG_SCORE, CreatCatDogScoreText);

        }
        //PVP模式
        else if (GlobalLevelData.Instance.IsPvp())
        {
            // The PvP counter panel is built here rather than in ModifyUI because m_ABlood needs
            // its child. That child stays hidden until PVP_FIRST_BLOOD fires.
            Transform pvpCountPanelRoot=CreatePvpCountPanel();
            m_ABlood=pvpCountPanelRoot.Find("PvpABlood");
            m_ABlood.gameObject.SetActive(false);
            vp_GlobalEvent.Register(EventName.PVP_FIRST_BLOOD, ShowABlood);
        }
        // Runs after ModifyUI, so the debug panel's SetAsLastSibling puts it above the mode
        // layout.
        ShowDebugUI();
        // The "DroneSkillText" child is looked up and dereferenced in every mode, so the root
        // prefab must contain it.
        m_droneSkillText = transform.Find("DroneSkillText").GetComponent<Text>();
        m_droneSkillText.gameObject.SetActive(false);
    }


	/// <summary>
	/// Runs after every Awake. In infinite mode it sends SETSCORE with 0 so that listeners reset,
	/// then shows 0 and reloads the stored best score under "maxInfinite".
	/// </summary>
	void Start(){
        if (GlobalLevelData.Instance.IsInfinite())
        {
            int score = 0;
            vp_GlobalEvent<int>.Send(EventName.SETSCORE, score);

            m_scoreT.text = score.ToString();
            m_highestScoreT.text = SaveManager.Instance.GetMaxScrollLevelScore("maxInfinite").ToString();
        }
        if(GlobalLevelData.Instance.IsStory())
        {
            // In story mode the big skill button is hidden when HavePeople returns true.
            if (GameModeManager.Instance.HavePeople()){
                Transform bigSkill=transform.Find("BigSkill");
                if(bigSkill){
                    bigSkill.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Checks the mode again rather than remembering the branch Awake took. This removes the right
    /// handlers only if the mode has not changed between Awake and OnDestroy.
    /// </summary>
    void OnDestroy(){
        if (GlobalLevelData.Instance.IsInfinite())
        {
            vp_GlobalEvent<EnemyModel,int,int>.Unregister(EventName.SCORE_SHOW,ShowScore);
            vp_GlobalEvent.Unregister(EventName.PLAYER_FIRST_ARRIVED,ShowNewLevel);
            vp_GlobalEvent.Unregister(EventName.CREATE_DRONE_SKILL, CreateDroneSkill);
            vp_GlobalEvent<ObscuredBool, ObscuredString>.Unregister(EventName.SHOW_DRONE_SKILL_TEXT, ShowDroneSkillText);
        }
        else if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden1)
        {
            vp_GlobalEvent.Unregister(EventName.PLAYER_FIRST_ARRIVED, ShowNewLevel);
        }
        else if (GlobalLevelData.Instance.IsStory())
        {
            vp_GlobalEvent<DropItem>.Unregister(EventName.DROPITEM, ShowDropDes);
            vp_GlobalEvent.Unregister(EventName.PLAYER_FIRST_ARRIVED, CheckMaxCELeaseWeapon);
            vp_GlobalEvent.Unregister(EventName.CREATE_DRONE_SKILL, CreateDroneSkill);
            vp_GlobalEvent<ObscuredBool, ObscuredString>.Unregister(EventName.SHOW_DRONE_SKILL_TEXT, ShowDroneSkillText);

        }
        else if (GlobalLevelData.Instance.IsBalloon())
        {
            vp_GlobalEvent<int>.Unregister(EventName.CREATE_CATDOG_SCORE, CreatCatDogScoreText);
        }
        else if (GlobalLevelData.Instance.IsPvp())
        {
            vp_GlobalEvent.Unregister(EventName.PVP_FIRST_BLOOD, ShowABlood);
        }
    }

    void CheckMaxCELeaseWeapon()
    {

    }

    /// <summary>
    /// Lays out the HUD for the current mode. InitUI places each new prefab as the first sibling,
    /// so it draws behind earlier ones; explicit SetAsLastSibling calls bring selected panels to
    /// the front. Positions are fixed anchored offsets.
    /// </summary>
    void ModifyUI()
    {
        if (GlobalLevelData.Instance.IsInfinite())
        {
            RectTransform trf = InitUI("battleui/endlessui/highestScore");
            trf.anchoredPosition3D = new Vector3(932.3f, -16.5f, -1f);
            m_highestScoreT = trf.Find("scoreText").GetComponent<Text>();
            m_highestScoreT.text = SaveManager.Instance.GetMaxScrollLevelScore("maxInfinite").ToString();
            RectTransform scoreT = InitUI("battleui/endlessui/ScoreDes");
            scoreT.anchoredPosition3D = new Vector3(1016f, -138.5f, -1f);
            m_scoreT = scoreT.transform.Find("Score").GetComponent<Text>();

            RectTransform waveDescT = InitUI("battleui/endlessui/waveDes");
            waveDescT.anchoredPosition3D = new Vector3(0f, -76f, -1f);
            m_waveDesT = waveDescT.Find("waveT").GetComponent<Text>();
            m_waveDesT.text = "1";
            HidePvpHpButton();
        }
        else if (GlobalLevelData.Instance.IsGolden())
        {
            // Inside the golden branch: Golden1 adds a wave label and the mask, and balloon modes
            // add the cat-dog panel only when they also count as golden.
            if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden1)
            {
                RectTransform waveDescT = InitUI("battleui/endlessui/waveDes");
                waveDescT.anchoredPosition3D = new Vector3(0f, -26f, -1f);
                m_waveDesT = waveDescT.Find("waveT").GetComponent<Text>();
                AddMaskUI();
            }
            if (GlobalLevelData.Instance.IsBalloon())
            {
                CreateCatDogScorePanel();
            }
            RectTransform trf = InitUI("battleui/GoldenTopPanel");
            m_GoldUITop = trf.GetComponent<GoldUITopManager>();
            // wpn_type is read from the golden_mode table, keyed by the mode's enum value as a
            // string. Golden3, Golden4 or a value of -1 move the gold group; any other value hides
            // every child of "wp_change".
            int wpntype = golden_mode.Instance().getIntById(((int)(GlobalLevelData.Instance.CurModeType)).ToString(), "wpn_type");
            if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden3 || GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Golden4 || wpntype == -1)
            {
                RectTransform goldTrf = (RectTransform)trf.Find("GoldGroup");
                if (goldTrf != null)
                {
                    goldTrf.anchoredPosition = new Vector2(-120f, -88f);
                }
            }
            else
            {
                RectTransform tf = (RectTransform)transform.Find("wp_change");
                Transform child = null;
                if (tf)
                {
                    for (int i = 0; i < tf.childCount; i++)
                    {
                        child = tf.GetChild(i);
                        if (child != null)
                            child.gameObject.SetActive(false);
                    }
                }
                
            }
            HideItems();
        }
        else if (GlobalLevelData.Instance.IsBase() )
        {
            // Base mode hides items 1 to 4 and the big skill, then adds the mask and a gold panel
            // at its own offset.
            HideItemInPvpAsyn();
            AddMaskUI();
            RectTransform trf = InitUI("battleui/GoldenTopPanel");
            trf.anchoredPosition3D = new Vector3(-170f, -35f, 0f);
            m_GoldUITop = trf.GetComponent<GoldUITopManager>();
        }
        else if (GlobalLevelData.Instance.IsPve())
        {
            AddMaskUI();
            HidePvpHpButton();
            HideBigSkill();
            // The PvE score panel is created one second later through TimerUtil, not during Awake.
            TimerUtil.In(1f, () =>
            {
                CreatePveScorePanel();
            });
        }
        else if (GlobalLevelData.Instance.IsPvp())
        {
            HideHpButton();
            HideBigSkill();
        }
        else if (GlobalLevelData.Instance.IsStory())
        {
            HidePvpHpButton();
            RectTransform trf = InitUI("battleui/GoldenTopPanel");
            RectTransform goldTrf = (RectTransform)trf.Find("GoldGroup");
            m_GoldUITop = trf.GetComponent<GoldUITopManager>();
            if (goldTrf != null)
            {
                goldTrf.anchoredPosition = new Vector2(-100f, -88f);
            }
        }
        // Every mode except PvP gets the gun skill panel, renamed so that later name lookups find
        // it without the "(Clone)" suffix.
        if (!GlobalLevelData.Instance.IsPvp())
        {
            RectTransform gunSkill = InitUI("battleui/GunSkill");
            gunSkill.anchoredPosition3D = new Vector3(527f, 238f, -1f);
            gunSkill.SetAsLastSibling();
            gunSkill.name = "GunSkill";
        }
        
        // The alert popups and the drop panel adjustment apply in every mode.
        AddAlertUI();
        
		ModifyDropUI();
	}

    /// <summary>
    /// Hides item_1 through item_4 plus the big skill; any slot missing from the prefab is skipped.
    /// </summary>
    private void HideItemInPvpAsyn()
    {
        HideBigSkill();
        for (int i = 1; i <= 4; i++) {
            Transform skillTrf = m_joyRoot.Find("itemManager/item_" + i);
            if (skillTrf)
            {
                skillTrf.gameObject.SetActive(false);
            }
        }
    }

    private void HideBigSkill()
    {
        Transform skillTrf = m_joyRoot.Find("BigSkill");
        if (skillTrf)
        {
            skillTrf.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides only slot item_5, when present.
    /// </summary>
    private void HidePvpHpButton()
    {
        Transform skillTrf = m_joyRoot.Find("itemManager/item_5");
        if (skillTrf)
        {
            skillTrf.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides slots item_3 and item_5.
    /// </summary>
    private void HideHpButton()
    {
        Transform skillTrf = m_joyRoot.Find("itemManager/item_3");
        if (skillTrf)
        {
            skillTrf.gameObject.SetActive(false);
        }
        HidePvpHpButton();
    }

    /// <summary>
    /// Full-screen mask at the origin, moved to the front and renamed to drop the "(Clone)" suffix.
    /// </summary>
    void AddMaskUI()
    {
        RectTransform trf = InitUI("battleui/UIMask");
        trf.anchoredPosition3D= Vector3.zero;
        trf.SetAsLastSibling();
        trf.name = "UIMask";
    }

    /// <summary>
    /// Hides the whole item bar, the big skill and the special-bullet reload button; it does
    /// nothing when m_joyRoot is unset.
    /// </summary>
    void HideItems()
    {
        if(m_joyRoot!=null)
        {
            Transform itemRoot=m_joyRoot.Find("itemManager");
            if (itemRoot)
            {
                itemRoot.gameObject.SetActive(false);
            }
            HideBigSkill();
            Transform reload = m_joyRoot.Find("ReloadSpecialBullet");
            if (reload)
            {
                reload.gameObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Creates five alert prefabs, each as the first sibling. BossUI is renamed so that the
    /// BossUIMgr property can find it by name, and starts inactive. ZombieAttack gets a
    /// ZombiAttackEffect added at runtime.
    /// </summary>
    void AddAlertUI()
    {
        RectTransform trf = InitUI("battleui/hitHead");
        trf.anchoredPosition3D = new Vector3(0f, -200f, 0f);

        trf = InitUI("battleui/hitDead");
        trf.anchoredPosition3D = new Vector3(0f, -200f, 0f);

        trf = InitUI("battleui/waring");
        trf.anchoredPosition3D = new Vector3(0f, 160f, 0f);

        trf = InitUI("battleui/BossUI");
        trf.transform.name = "BossUI";
        trf.anchoredPosition3D = new Vector3(0f, 0f, 0f);
        trf.transform.gameObject.SetActive(false);

        trf = InitUI("battleui/ZombieAttack");
        trf.transform.name = "ZombieAttack";
        trf.anchoredPosition3D = new Vector3(0f, 0f, 0f);
        trf.gameObject.AddComponent<ZombiAttackEffect>();
    }

    /// <summary>
    /// Example: with the holder at E_commom (12), showing with E_Pause (8) passes because 8 &lt;=
    /// 12 and sets the holder to 8. A later hide with E_commom fails because 12 &gt; 8, so the mask
    /// stays up. A hide with E_Pause, or with any value up to 8, passes and resets the holder to
    /// 12.
    /// </summary>
    public void HideEventMask(bool _hide, HideMaskType _hideMaskType = HideMaskType.E_commom)
    {
        if (_hideMaskType <= m_hideMaskType)
        {
            if (m_EventMask)
            {
                m_EventMask.SetActive(!_hide);
            }
            if (!_hide)
            {
                m_hideMaskType = _hideMaskType;
            }
            else
            {
                m_hideMaskType = HideMaskType.E_commom;
            }
        }
    }

    /// <summary>
    /// Shorthand that parents the new prefab under m_joyRoot.
    /// </summary>
    RectTransform InitUI(string path)
    {
        return InitUI(m_joyRoot, path);
    }

    /// <summary>
    /// Loads and instantiates the prefab at path, parents it with worldPositionStays false so its
    /// local layout is kept, and forces unit scale. The cast requires the prefab root to be a
    /// RectTransform. Making it the first sibling draws it beneath its siblings unless the caller
    /// moves it.
    /// </summary>
    public RectTransform InitUI(Transform t,string path){
        GameObject go = Instantiate(Resources.Load(path), Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.SetParent(t, false);
        go.transform.localScale = Vector3.one;
        RectTransform rtf = (RectTransform)go.transform;
        rtf.transform.SetAsFirstSibling();
        return rtf;
    }

    /// <summary>
    /// Handler for PLAYER_FIRST_ARRIVED. The mask request uses E_commom, so it only shows the mask
    /// when no stronger type holds it.
    /// </summary>
    void ShowNewLevel()
    {
        HideEventMask(false, HideMaskType.E_commom);
        // The level count modulo 5: a count of 10 gives 0 and shows the endless award, while 7
        // gives 2 and shows nothing. The award only appears in infinite mode.
        int bjlevel = (int)GlobalLevelData.Instance.GetScrollLevelCount() % 5;
        if(GlobalLevelData.Instance.IsInfinite()&&bjlevel==0)
        {
            RectTransform t = InitUI("battleui/endlessui/EndlessAward");
            t.anchoredPosition3D = new Vector3(0, 0, 0);
            t.localScale = Vector3.one * 0.8f;
            t.transform.SetAsLastSibling();
            t.gameObject.GetComponent<EndlessAward>().UpdateUI();
            // Scaling from 0.8 to 0.8 over 3 seconds leaves the size unchanged and only acts as a
            // 3-second timer before the award is destroyed.
            DOTween.Sequence()
            .Append(t.DOScale(0.8f, 3f))
            .OnComplete(() => { Destroy (t.gameObject); });
        }
        

        // Banner for the next level; the effect is parented to its background, so it is destroyed
        // along with the banner.
        var rtf = InitUI("battleui/endlessui/nextLevelBegin");
        rtf.transform.SetAsLastSibling();
        var bg = rtf.Find("nextLevelBg");
        var effect = Instantiate(Resources.Load("effect/ef_boss_dijibo")) as GameObject;
        effect.transform.SetParent(bg, false);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.identity;

        rtf.anchoredPosition3D = new Vector3(0, 100, 0);
        var nextLevelT = rtf.Find("nextLevelT").GetComponent<Text>();
        // Shows the count plus one, so a count of 4 displays "5".
        nextLevelT.text = ((int)GlobalLevelData.Instance.GetScrollLevelCount() + 1).ToString();
        DOTween.Sequence()
        .Append(
            nextLevelT.DOText(nextLevelT.text, 0)
            ).Append(
            nextLevelT.DOText(nextLevelT.text, 2.9f));
        // The fade from 1 to 1 over 3 seconds is a timer. When it ends, START_BORN is sent and the
        // banner is destroyed, so spawning waits for the banner.
        DOTween.Sequence()
        .Append(nextLevelT.DOFade(1f, 0))
        .Append(nextLevelT.DOFade(1f, 3f))
        .OnComplete(() => {
            vp_GlobalEvent.Send(EventName.START_BORN);
            Destroy(rtf.gameObject);
        });
        // The wave label, present in infinite and Golden1 layouts, copies the banner number.
        if (m_waveDesT)
        {
            m_waveDesT.text = nextLevelT.text;
        }

    }
    /// <summary>
    /// Infinite mode moves DropBg; golden, base and PvP modes hide it; other modes leave it as
    /// built. The lookup result is used directly, so DropBg must exist in those modes.
    /// </summary>
    void ModifyDropUI()
    {
        var trf = m_joyRoot.Find("DropBg");
        if(GlobalLevelData.Instance.IsInfinite())
        {
            RectTransform rtf = (RectTransform)trf;
            rtf.anchoredPosition = new Vector2(0, -26);
        }
        else if(GlobalLevelData.Instance.IsGolden()||GlobalLevelData.Instance.IsBase()|| GlobalLevelData.Instance.IsPvp())
        {
            trf.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Handler for DROPITEM in story mode. Ids below 8001, which includes -1, are ignored, and only
    /// items whose items_type is 2 get a popup.
    /// </summary>
    void ShowDropDes(DropItem d)
    {
        if (d.itemId == -1 || d.itemId < 8001)
            return;
        int itemType=items.Instance().getIntById(d.itemId.ToString(), "items_type");
        string name = items.Instance().getById(d.itemId.ToString(), "items_name");
        if (itemType != 2)
            return;
        // The popup starts at (0,-100) and drifts to (0,-50) over one second. Its text fades to 1
        // and then to 0, one second each, and TimerUtil destroys it after 3 seconds, once the
        // fades are done.
        GameObject go = ResoucesLoading.Instance.Instantiate(ResoucesLoading.ENEMY_SCORE, Vector3.zero, Quaternion.identity);
		go.transform.SetParent(m_joyRoot);
		go.transform.localScale = Vector3.one;
        RectTransform rfm = (RectTransform)go.transform;
        rfm.anchoredPosition = new Vector3(0, -100);
        Text t = go.transform.Find ("Score").GetComponent<Text> ();
        t.text = string.Format("获得 {0}*{1}", name, d.itemCount);
        t.color = Color.yellow;
        rfm.DOAnchorPos(new Vector2 (0, -50), 1);
        DOTween.Sequence()
        .Append(t.DOFade(1f, 1f))
        .Append(t.DOFade(0f, 1f));

        TimerUtil.In(3, Disapear, go);

    }
    /// <summary>
    /// Handler for SCORE_SHOW in infinite mode. The label is chosen in order: boss first, then head
    /// == 1, then the default, so a boss kill with head 1 still gets the boss label.
    /// </summary>
    void ShowScore(EnemyModel model,int head,int score){
        	      
    	GameObject go = ResoucesLoading.Instance.Instantiate(ResoucesLoading.ENEMY_SCORE, Vector3.zero, Quaternion.identity);
		go.transform.SetParent(m_joyRoot);
		go.transform.localScale = Vector3.one;
        RectTransform rfm = (RectTransform)go.transform;
        rfm.anchoredPosition3D = new Vector3(0, 200, 0);
        Text t=go.transform.Find("Score").GetComponent<Text>();
        if (model.IsBoss())
        {
            t.text = string.Format("消灭BOSS积分 +{0}", score);
        }
        else if(head==1)
        {
            t.text = string.Format("要害伤害积分 +{0}", score);
        }
        else
        {
            t.text = string.Format("连续消灭积分 +{0}", score);
        }
        t.color = new Color(1, 0, 0, 1);
        // The running total shown is TotalScore plus this award: 1200 and 50 display "1250".
        m_scoreT.text = ((int)EndlessCalculation.Instance.TotalScore + score).ToString();
        rfm.DOAnchorPos(new Vector2 (0, 230), 2);
        DOTween.Sequence()
        .Append(t.DOFade(1f, 1f))
        .Append(t.DOFade(0f, 1f));

        TimerUtil.In(3, Disapear, go);
    }
	/// <summary>
	/// Callback shape that TimerUtil.In accepts, receiving the popup as an object.
	/// </summary>
	void Disapear(object o)
	{
		GameObject go = o as GameObject;
		Destroy(go);
	}

    public void SweaponWeapon(int _type){

	}
	/// <summary>
	/// true selects the common bullet and false the special one; GameOver switches back to common.
	/// </summary>
	public void CommonBulletClick()
	{
		m_AddBulletButton.SelectBullet(true);
	}
	public void SpecialBulletClick()
	{
		m_AddBulletButton.SelectBullet(false);
	}
	public void GameOver()
	{
		CommonBulletClick();	
	}
	/// <summary>
	/// Resets the weapon progress image and shows the current bullet with a count of 0.
	/// </summary>
	public void ChangeWeapon()
	{
		m_changeWeapon.SetImageProgress(0);
		m_changeWeapon.SetBulletNum(m_AddBulletButton.getCurrentBullet(),0);
	}

	public void Fire()
	{
		if(m_AddBulletButton)
		{
			m_changeWeapon.Fire(m_AddBulletButton.getCurrentBullet());

		}  
    }

    /// <summary>
    /// Polls the add-bullet flag once per physics step.
    /// </summary>
    void FixedUpdate(){
		if(m_AddBulletButton.m_isAddBullet){
			addBulletProgressAction();
		}
	}

	void addBulletProgressAction(){}

	Joystick m_Joystick;
	FPSCameraController m_camCtl;
	Camera m_UICamera;
	GameObject m_sceneui;


	public GameObject GetJoystick(){
		return m_Joystick.gameObject;
	}
	public Camera GetJoystickCamera(){
		return m_UICamera;
	}

	/// <summary>
	/// Gold earned this battle, a plain running sum that is separate from any gold panel; negative
	/// changes subtract.
	/// </summary>
	int m_GameGold = 0;

    /// <summary>
    /// Returns Vector3.zero when no gold panel was built, as in infinite, PvE and PvP modes.
    /// </summary>
    public Vector3 GetGoldPosition()
    {
        if (m_GoldUITop != null)
        {
            return m_GoldUITop.GetGoldposition();
        }
        return Vector3.zero;
    }

    /// <summary>
    /// The collect panel exists only when CreateCollectUI built it in story mode; otherwise this
    /// returns Vector3.zero.
    /// </summary>
    public Vector3 GetCollectPanelPosition()
    {
        if(m_CollectPanel != null)
        {
            return m_CollectPanel.GetItemposition();
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Toggles the joystick object and the camera controller together; both must have been found in
    /// Awake.
    /// </summary>
    public void ShowBattleUI(bool _value){
		m_sceneui.SetActive(_value);
		m_camCtl.enabled = _value;
	}


	public void SetTouchEnable(bool _value){
		m_Joystick.SetTouchEnable(_value);
	}
	public void SetJoyActive(bool _value){
		if(m_Joystick != null)
		{
			m_Joystick.gameObject.SetActive (_value);
		}
	}
	public void GoldChange(int _value){
        m_GameGold += _value;
	}
	public void ResetGoldNum(){
		m_GameGold = 0;
	}
	public int GetGoldNum(){
		return m_GameGold;
	}

    /// <summary>
    /// Runs only when FunctionSwitch.m_isDebug is set. Base mode adds attacker and defender info,
    /// and PvE adds its panel after a 3-second delay.
    /// </summary>
    void ShowDebugUI()
    {
        if (FunctionSwitch.m_isDebug)
        {
            RectTransform trf = InitUI("battleui/DebugPanel");
            trf.anchoredPosition = new Vector2(-425, 230);
            trf.localScale = Vector3.one;
            trf.transform.SetAsLastSibling();
            if (GlobalLevelData.Instance.IsBase())
            {
                GameObject g = Instantiate(Resources.Load("battleui/DebugPvpPanel"), Vector3.zero, Quaternion.identity) as GameObject;
                g.transform.SetParent(m_joyRoot);
                g.transform.localPosition = Vector3.zero;
                g.transform.localScale = Vector3.one;
                SetPvpDebugData(g, "Attack", BaseData.Instance.PvpAttackInfo);
                SetPvpDebugData(g, "Defend", BaseData.Instance.PvpDefenderInfo);
            }
            TimerUtil.In(3, () =>
            {
                if (GlobalLevelData.Instance.IsPve())
                {
                    GameObject go = Instantiate(Resources.Load("PVE/PveDebugPanel"), Vector3.zero, Quaternion.identity) as GameObject;
                    go.transform.SetParent(m_joyRoot);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
            });
        }
    }

    /// <summary>
    /// Fills seven text fields under the child named sideName, so each path must exist in the debug
    /// prefab.
    /// </summary>
    void SetPvpDebugData(GameObject debug, string sideName, pvp.UserInfo userInfo)
    {
        debug.transform.FindChild(sideName + "/name/Name").GetComponent<Text>().text = userInfo.name;
        debug.transform.FindChild(sideName + "/honor/Honor").GetComponent<Text>().text = userInfo.honor.ToString();
        debug.transform.FindChild(sideName + "/score/Score").GetComponent<Text>().text = userInfo.score.ToString();
        debug.transform.FindChild(sideName + "/attack/Attack").GetComponent<Text>().text = userInfo.attack.ToString();
        debug.transform.FindChild(sideName + "/defend/Defend").GetComponent<Text>().text = userInfo.defend.ToString();
        debug.transform.FindChild(sideName + "/power/Power").GetComponent<Text>().text = userInfo.power.ToString();
        debug.transform.FindChild(sideName + "/rank/Rank").GetComponent<Text>().text = userInfo.rank.ToString();
    }

    /// <summary>
    /// Creates one Tips instance on first use and reuses it for every later call.
    /// </summary>
    public void ShowTips(string _pic, string _text)
    {   
        if (m_showTips == null)
        {
            GameObject go = Resources.Load("battleui/Tips") as GameObject;
            go = Instantiate(go);
            go.transform.SetParent(this.m_joyRoot);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            if (null == go)
            {
                return;
            }
            m_showTips = go.GetComponent<ShowTips>();
        }
        m_showTips.showTips(_pic, _text);
        
    }

    /// <summary>
    /// Shares the same cached Tips instance as ShowTips.
    /// </summary>
    public void ShowTips3D(string _pic, string _text, Vector3 _pos)
    {
        if(m_showTips == null)
        {
            GameObject go = Resources.Load("battleui/Tips") as GameObject;
            go = Instantiate(go);
            go.transform.SetParent(this.m_joyRoot);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            if (null == go)
            {
                return;
            }
            m_showTips = go.GetComponent<ShowTips>();
        } 
        m_showTips.showTips(_pic, _text);
    }

    //生成危险区域预警ui
    public void CreateWarnningGround()
    {
        // The warning prefab is created through ResoucesLoading and is not parented here.
        ResoucesLoading.Instance.Instantiate(ResoucesLoading.SKILL_WARNNING, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// Built only when the collect event or the ChineseValentine pop-gift activity is active, and
    /// level 10 of ModeGroup[1] is unlocked.
    /// </summary>
    public void CreateCollectUI()
    {
        if(GlobalData.CollectActOpen|| PopGiftManager.Internals.IsActiveShow(PopGiftManager.ActiveType.EnmActiveTypeChineseValentine))
        {
            if (SaveManager.Instance.ModeGroup[1].GetlevelIsUnlock(10))
            {
                GameObject go = Resources.Load("battleui/CollectPanel") as GameObject;
                go = Instantiate(go);
                go.transform.SetParent(m_joyRoot);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(-378f, 58f, 0);
                m_CollectPanel = go.GetComponent<UIBattleCollect>();
            }
        }
    }


    /// <summary>
    /// Each CREATE_DRONE_SKILL event adds another panel, brought to the front and renamed.
    /// </summary>
    private void CreateDroneSkill()
    {
        RectTransform trf = InitUI("battleui/DroneSkill");
        trf.anchoredPosition3D = new Vector3(208f, 59f, -1f);
        trf.SetAsLastSibling();
        trf.name = "DroneSkill";
    }

    private Text m_droneSkillText;
    /// <summary>
    /// Visible only in debug builds; the obscured values convert implicitly to bool and string.
    /// </summary>
    private void ShowDroneSkillText(ObscuredBool _show , ObscuredString _content)
    {
        if (FunctionSwitch.m_isDebug)
        {
            m_droneSkillText.gameObject.SetActive(_show);
            m_droneSkillText.text = _content;
        }
    }

    private void CreateCatDogScorePanel()
    {
        GameObject go = Resources.Load("battleui/CatDogScorePanel") as GameObject;
        go = Instantiate(go);
        go.transform.SetParent(m_joyRoot);
        go.transform.localScale = Vector3.one;
        var itemTrf = (RectTransform)go.transform;
        itemTrf.anchoredPosition3D = new Vector3(0f, -76f, 0f);
    }

    /// <summary>
    /// The label fades out and rises to y = 200 over 2.5 seconds, and is then removed at 3.5
    /// seconds, after the tweens have ended.
    /// </summary>
    private void CreatCatDogScoreText(int _num)
    {
        var catDogScoreText = InitUI("battleui/CatDogScoreText");
        catDogScoreText.anchoredPosition3D = new Vector3(0f, 30f, 0f);
        catDogScoreText.SetAsLastSibling();
        catDogScoreText.name = "catDogScoreText";
        catDogScoreText.GetComponent<Text>().text = "积分 + " + _num;
        catDogScoreText.GetComponent<Text>().DOFade(0, 2.5f);
        catDogScoreText.DOAnchorPos (new Vector2 (0, 200), 2.5f, false);
        TimerUtil.In(3.5f, () => { DestroyImmediate(catDogScoreText.gameObject); });
    }

    void CreatePveScorePanel()
    {
        GameObject go = Instantiate(Resources.Load("PVE/PveScorePanel"), Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.SetParent(m_joyRoot);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Returns the panel so that Awake can find its first-blood child.
    /// </summary>
    Transform CreatePvpCountPanel()
    {
        var pvpCountPanelRect = InitUI("battleui/PvpCountPanel");
        pvpCountPanelRect.anchoredPosition = new Vector2(0, -35.7f);
        pvpCountPanelRect.SetAsLastSibling();
        return pvpCountPanelRect.transform;
    }

    Transform m_ABlood;
    /// <summary>
    /// Shows the first-blood marker for half a second. Each event schedules its own hide, so an
    /// earlier timer can cut a later flash short.
    /// </summary>
    void ShowABlood()
    {
        m_ABlood.gameObject.SetActive(true);
        TimerUtil.In(0.5f,()=>{
            m_ABlood.gameObject.SetActive(false);
        });
    }

    private BossUIMgr m_uiBossMgr;
    /// <summary>
    /// Resolved lazily from the "BossUI" child made in AddAlertUI. The component is added when the
    /// prefab lacks it, and the result is cached.
    /// </summary>
    public BossUIMgr BossUIMgr
    {
        get
        {
            if (m_uiBossMgr == null)
            {
                Transform bossUIMgrTrf = this.transform.Find("BossUI");
                m_uiBossMgr = bossUIMgrTrf.GetComponent<BossUIMgr>();
                if(m_uiBossMgr==null)
                    m_uiBossMgr=bossUIMgrTrf.gameObject.AddComponent<BossUIMgr>();
            }
            return m_uiBossMgr;
        }
    }
}
