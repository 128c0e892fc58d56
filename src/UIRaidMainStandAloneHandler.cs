/*
 * Runs the standalone main raid screen. It contains a raid table, a raid info panel, a battle-hero
 * icon strip, a slide-out menu and several popups: contact, new hero, quality, trailer and hero
 * info. DoStart returns early when base.DoStart reports true. Otherwise it subscribes to the
 * MsgHandler raid list and hero position results, hides the popups, binds the menu buttons, loads
 * two button sounds asynchronously, hides the table and requests the raid list. When the raid list
 * arrives, the table is filled, each cell is hooked to OnClickRaid and the first raid after
 * sorting is selected; selecting a raid shows its info. OnDestroy removes the two MsgHandler
 * subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[AddComponentMenu("UIHandler/任務關卡/UIRaidMainStandAloneHandler (主畫面-單機版)")]
public class UIRaidMainStandAloneHandler : UIHandler
{
    #region 欄位
    public GameObject goRaid;
    public UIContactUsHandle handleContactUs = new UIContactUsHandle();
    public UIMessageWithHeroIconHandle handleGetNewHero = new UIMessageWithHeroIconHandle();
    public UIQualitySettingHandle handleQuality = new UIQualitySettingHandle();
    public UIRaidTableHandle handleRaidTable = new UIRaidTableHandle();
    public UIRaidInfoHandle handleRaidInfo = new UIRaidInfoHandle();

    public Collider btnMenu;

    public UIAnimationGroup animMenu;
    public Collider btnMenuClose;

    public Collider btnOfficialWeb;
    public Collider btnContactUs;
    public Collider btnTrailer;
    public Collider btnReflash;
    public Collider btnQuit;
    public Collider btnQuality;

    public Collider btnTrailerClose;
    public GameObject goTrailer;

    public UIMessageDialogHandler handlerMessage;


    public GameObject goHeroIcon;
    private UIHeroIconBattleHandle handleHeroIconBattle;
    public UIHeroGrowMainHandler handleHeroInfo;

    /// <summary>
    /// Both clips stay null until their load callbacks run, so every play site checks them for null
    /// first.
    /// </summary>
    private AudioClip mConfirmClip = null;
    private AudioClip mCancelClip = null;
    #endregion

    #region Function
    protected override bool DoStart()
    {
        if(base.DoStart())
            return true;

        // These subscriptions are removed in OnDestroy, so MsgHandler does not keep calling a
        // destroyed handler.
        Singleton<MsgHandler>.Instance.RaidListResult += this.DisplayRaidList;
        Singleton<MsgHandler>.Instance.HeroFightPosResult += this.DisplayHeroIcon;

        this.EnableSettingBtn();

        // 關聯類
        this.handleContactUs.Disable();
        this.handleGetNewHero.Disable();
        this.handleHeroInfo.Disable();
        this.handleQuality.Disable();

        // 選單
        this.goTrailer.SetActive(false);
        // Reversing at start leaves the menu collapsed; OnClickMenu later toggles it.
        this.animMenu.PlayReverse();
        SetOnClick(this.btnMenu, this.OnClickMenu, UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnMenuClose, this.animMenu.PlayReverse, UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnOfficialWeb, this.OnClickOfficialWeb, UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnContactUs, this.OnClickContactUs, UIHandler.eEventDelegateType.Delegate);
        // Must be subscribed before the first handleContactUs.Display, because the contact close
        // button receives onClose as it stands at that first call.
        this.handleContactUs.onClose += this.DisableCameraBlur;
        SetOnClick(this.btnTrailer, ()=> this.OnClickTrailer(true), UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnTrailerClose, () => this.OnClickTrailer(false), UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnReflash, this.OnClickReflash, UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnQuit, this.OnClickQuit, UIHandler.eEventDelegateType.Delegate);
        SetOnClick(this.btnQuality, this.OnClickQuality, UIHandler.eEventDelegateType.Delegate);
        this.handleQuality.onClose += this.DisableCameraBlur;

        // 關卡類
        this.handleRaidInfo.onClickBattle = this.OnClickBattle;

        // 英雄圖示
        this.handleHeroIconBattle = new UIHeroIconBattleHandle(this.goHeroIcon);
        this.handleHeroIconBattle.onClickWithHandle = this.OnClickHeroIcon;
        // Draws the icons at once from current guild data; HeroFightPosResult redraws them when
        // new positions arrive.
        this.DisplayHeroIcon();
        
        // 音效
        Utility.LoadAudioClip((int)eSound_Effect.BtnYes, (AudioClip _iClip) => { this.mConfirmClip = _iClip; });
        Utility.LoadAudioClip((int)eSound_Effect.BtnNo, (AudioClip _iClip) => { this.mCancelClip = _iClip; });

        // The table stays hidden until the raid list reply calls DisplayRaidList, which shows it
        // again.
        this.handleRaidTable.Disable();
        CClientSendMessage.SendGetRaidList();

        return false;
    }
    //------------------------ -------------------------

    void OnDestroy()
    {
        Singleton<MsgHandler>.Instance.RaidListResult -= this.DisplayRaidList;
        Singleton<MsgHandler>.Instance.HeroFightPosResult -= this.DisplayHeroIcon;
    }
    //-------------------------------------------------

    public void Display()
    {
        this.DoStart();

        this.goRaid.SetActive(true);
        // Reactivated here because OnClickGoToHeroInfo deactivates the boss tween object while
        // hero info is shown.
        this.handleRaidInfo.tweenBoss.gameObject.SetActive(true);
        this.handleHeroInfo.Disable();

    }
    //-------------------------------------------------

    void DisplayRaidList(List<Raid> iRaidList)
    {
        // 設定表
        this.handleRaidTable.Display(iRaidList);

        // With an empty list the table is still shown, but no cell is hooked and no raid is
        // selected.
        if (iRaidList.Count > 0)
        {
            // 新增反應事件
            foreach (var itSet in this.handleRaidTable.GridList)
            {
                foreach (var it in itSet.Value.CellList)
                {
                    // Every cell across every difficulty grid reports its raid to OnClickRaid when
                    // activated.
                    it.Value.onActive = this.OnClickRaid;
                }
            }

            // Sorts the caller's list in place by RaidID through ComparerCustom, then opens the
            // first raid in that order.
            iRaidList.Sort(new ComparerCustom<Raid>(_iRaid => _iRaid.RaidID));
            this.handleRaidTable.ActiveToggle(iRaidList[0]);

            // Only on the iPhone player, when Raid.IsOpenJumpScoreUI is set and handlerMessage is
            // assigned, this shows the comment prompt. Confirming calls DoJumpAppStore, and
            // closing simply disables the dialog.
            if (Application.platform == RuntimePlatform.IPhonePlayer && Raid.IsOpenJumpScoreUI && this.handlerMessage != null)
            {
                this.handlerMessage.onCloseEvent = this.handlerMessage.Disable;
                this.handlerMessage.Display(eGameText.Msg_C_Go_Comment, Singleton<ServerTaskManager>.Instance.DoJumpAppStore, null);
            }
        }
    }
    //-------------------------------------------------

    void DisplayHeroIcon()
    {
        GameHero[] _heroArr = GameWorld.MyGuild.GetBattleHeroArray();
        this.handleHeroIconBattle.Display(_heroArr);
    }
	//--------------------------------------

    void DisplayGetNewHero()
    {
        GameHero[] _heroArr = GameWorld.MyGuild.GetBattleHeroArray();
        List<GameHero> _cacheList = new List<GameHero>();

        foreach (GameHero it in _heroArr)
        {
            // Null slots and the captain are left out, so the dialog lists only the other battle
            // heroes.
            if (it != null && !it.IsCaptain())
                _cacheList.Add(it);
        }

        this.handleGetNewHero.Display(_cacheList);
        this.EnableCameraBlur(true);
    }
	//-------------------------------------------------

    #region EventFuncion
    void OnClickMenu() { this.animMenu.Toggle(); }
    //------------------------ -------------------------

    void OnClickReflash()
    { Singleton<UIManager>.Instance.DisplayMessageDialog(Singleton<GameText>.Instance.GetText(eGameText.Msg_C_CleanSave), this.Reflash); }
    //------------------------ -------------------------

    void Reflash()
    {
        // Reached only through the confirm dialog. The save record is deleted first, and then the
        // game fades into STATE_GUIDE.
        Singleton<SaveLoad>.Instance.DelectRecord();
        Singleton<StateTransform>.Instance.TransformState(StateManager.StateDefine.STATE_GUIDE, StateTransform.TransformType.FadeInOut);
    }
    //-------------------------------------------------

    void OnClickQuit()
    { Singleton<UIManager>.Instance.DisplayMessageDialog(Singleton<GameText>.Instance.GetText(eGameText.Msg_C_Ask_Quit_Game), Application.Quit); }
    //-------------------------------------------------

    void OnClickQuality()
    {
        // Each menu action that opens something collapses the menu first; the quality and contact
        // popups also enable the blur while they are open.
        this.animMenu.PlayReverse();
        this.EnableCameraBlur(true);
        this.handleQuality.Display();
    }
    //-------------------------------------------------

    void OnClickOfficialWeb()
    {
        this.animMenu.PlayReverse();

       // Only ZH_Hans, ZH_Hant and English open a page; any other language closes the menu and
       // does nothing else.
       switch(SettingManager.Language)
        {
            case e_type_language.ZH_Hans:
            case e_type_language.ZH_Hant:
                Application.OpenURL(Singleton<GameText>.Instance.GetText(eGameText.OfficialWeb));
                break;
            case e_type_language.English:
                Application.OpenURL(Singleton<GameText>.Instance.GetText(eGameText.FacebookURL));
                break;
        }
    }
    //-------------------------------------------------

    void OnClickContactUs()
    {
        this.animMenu.PlayReverse();
        this.EnableCameraBlur(true);
        this.handleContactUs.Display();
    }
    //-------------------------------------------------

    void OnClickTrailer(bool iEnable)
    {
        // The same method opens and closes the trailer, matching the blur to it; the menu is
        // collapsed only when the trailer opens.
        this.goTrailer.SetActive(iEnable);

        this.EnableCameraBlur(iEnable);

        if(iEnable)
            this.animMenu.PlayReverse();
    }
    //-------------------------------------------------

    void OnClickRaid(Raid iRaid)
    {
        this.handleRaidInfo.Display(iRaid);
        // The hero icon strip is shown only when the selected raid can be accepted.
        this.goHeroIcon.SetActive(iRaid.isCanAccepted);
    }
	//-------------------------------------------------

    void OnClickHeroIcon(UIHeroIconHandle iHandle)
    {
        // An empty slot plays the cancel sound and shows the hero-condition message. An occupied
        // slot plays the confirm sound and opens the team dialog.
        if (iHandle.cacheValue.gameHero == null)
        {
            if (this.mCancelClip != null)
                SoundManager.Instance.PlaySE(this.mCancelClip, 1f);

            // 跳提示
            DisplayMessageDialog(Singleton<GameText>.Instance.GetText(eGameText.Msg_C_GetHero_Condition), string.Empty);
            return;
        }

        if (this.mConfirmClip != null)
            SoundManager.Instance.PlaySE(this.mConfirmClip, 1f);

        // The callback is stored as a cache object on UIManager so that the team dialog can reach
        // OnClickGoToHeroInfo; it is cleared again when that method runs.
        Action<GameHero> _rActon = this.OnClickGoToHeroInfo;
        Singleton<UIManager>.Instance.SetCacheObject(_rActon);
        Singleton<UIManager>.Instance.DisplayTeamDialog(iHandle.cacheValue.gameHero, UIManager.eTeamDialogType.BASIC, iHandle.transPivot);
    }
	//-------------------------------------------------

    void OnClickGoToHeroInfo(GameHero iHero)
    {
        Singleton<UIManager>.Instance.SetCacheObject(null);

        // The raid view and the boss tween object are hidden while hero info is shown, and Display
        // turns both back on.
        this.goRaid.SetActive(false);
        this.handleRaidInfo.tweenBoss.gameObject.SetActive(false);

        this.handleHeroInfo.Display(iHero);
    }
	//-------------------------------------------------

    void OnClickBattle()
    {
        // 初次進入戰鬥，需要播放設定值
        if (!DataManager.IsEnterBattle)
        {
            // On a first battle entry, the battle does not start directly. This asset is loaded
            // and added under this object, anchored to the UI root, and its first collider is
            // bound to handleRaidInfo.OnClickBattle.
            int _assetID = 3150090;
            AssetManager.ObjectCallback _callback = 
                (int _iAssetID, UnityEngine.Object _iNewGO, object _iCallbackData) => 
                {
                    if(_iNewGO != null)
                    {
                        GameObject _rGo = NGUITools.AddChild(base.gameObject, _iNewGO as GameObject);

                        UIRect _rRect = _rGo.GetComponent<UIRect>();
                        // Anchoring with all four offsets at 0 stretches the loaded object to fill
                        // GameWorld.uiRoot.
                        if(_rRect != null) _rRect.SetAnchor(GameWorld.uiRoot, 0, 0, 0, 0);


                        Collider _rCollider = _rGo.GetComponentInChildren<Collider>();
                        Utility.SetOnClick(_rCollider, this.handleRaidInfo.OnClickBattle);
                    }
                };
            Singleton<AssetManager>.Instance.LoadObject(_assetID, _callback, null);
            // Returns without entering; the raid is entered only when the loaded object's collider
            // is clicked.
            return;
        }

       this.handleRaidInfo.OnClickBattle();
    }
	//-------------------------------------------------

    void EnableCameraBlur(bool iEnable)
    {
    }
	//-------------------------------------------------

    void DisableCameraBlur()
    {
        this.EnableCameraBlur(false);
    }
	//-------------------------------------------------

    void EnableSettingBtn()
    {
        // The contact button follows IsShowContacts, the quit button is always hidden, and the
        // quality button is always shown.
        this.btnContactUs.gameObject.SetActive(SettingManager.IsShowContacts);
        this.btnQuit.gameObject.SetActive(false);
        this.btnQuality.gameObject.SetActive(true);
    }
	//-------------------------------------------------

    #endregion

    #endregion
}
