/*
 * Shows the detail panel for one Raid: the boss image, the condition, target, cost and
 * remaining-count text, the reward grid, and a battle button that is active only when the raid can
 * be accepted. Display caches the raid and returns at once when it receives the raid already
 * cached. In Online mode everything is redrawn and the panel is activated. In StandAlone mode only
 * the boss and the battle button are updated. Changing the boss runs as a chain: the tween plays
 * in reverse, its finish callback loads the new icon, and the load callback anchors the icon and
 * plays the tween forward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

[Serializable]
public class UIRaidInfoHandle
{
    #region 欄位
    public eMode mode = eMode.Online;
    public GameObject go;
    public GameObject goBoss;
    public UITweener tweenBoss;
    public UILabel labSlogan;
    public UILabel labTarget;
    public UILabel labDesc;
    public Collider btnBattle;
    public Collider btnEdit;
    [HideInInspector]
    public UIRewardIconGridHandle handleRewardGrid = new UIRewardIconGridHandle();

    private Raid mCacheRaid = null;
    private bool mStarted = false;
    #endregion

    #region 屬性
    /// <summary>
    /// Write-only; the setter only forwards the handler to the reward grid, which raises it when a
    /// reward icon is clicked.
    /// </summary>
    public System.Action<ItemIconAdapter> onClickReward
    {
        set { this.handleRewardGrid.onClick = value; }
    }
    /// <summary>
    /// Write-only; each assignment binds btnBattle through SetOnClick rather than storing the
    /// delegate here.
    /// </summary>
    public System.Action onClickBattle
    {
        set { Utility.SetOnClick(this.btnBattle, value, UIHandler.eEventDelegateType.Delegate); }
    }
    public Raid CacheRaid { get { return this.mCacheRaid; } }
    #endregion
    #region Function
    void DoStart()
    {
        if(this.mStarted)
            return;

		// The edit button switches the UI manager to the HeroTeam view; it is bound once, on the
		// first Display.
		Utility.SetOnClick(this.btnEdit, () => 
		{
			Singleton<UIManager>.Instance.SwitcView(eUIView.HeroTeam, null);
		});

        this.mStarted = true;
    }
	//-------------------------------------------------


    #region function
    public void Disable()
    {
        this.go.SetActive(false);
    }
    //-------------------------------------------------

    public void Display(Raid iRaid)
    {
        this.DoStart();

        // 快取相同時排除
        if(this.mCacheRaid == iRaid)
            return;


        this.mCacheRaid = iRaid;

        if(this.mode == eMode.Online)
        {
            this.DisplayBoss();
            this.DisplayDesc();
            this.DisplayReward();
            // The battle button shows only when isCanAccepted is true, so a raid that cannot be
            // accepted offers no way to start it.
            this.btnBattle.gameObject.SetActive(this.mCacheRaid.isCanAccepted);
            this.go.SetActive(true);
        }
        else if(this.mode == eMode.StandAlone)
        {
            this.DisplayBoss();
            this.btnBattle.gameObject.SetActive(this.mCacheRaid.isCanAccepted);
        }
    }
	//-------------------------------------------------

    void DisplayBoss()
    {
        // The finish callback must be set before PlayReverse, so that the new boss icon loads only
        // after the old one has animated out.
        Utility.SetEventDelegate(this.tweenBoss.onFinished,
            () => 
            {
                Utility.UpdateGameObject(this.mCacheRaid.Icon, this.goBoss, this.OnUpdateBossFinish);
            });

        this.tweenBoss.PlayReverse();
    }
	//-------------------------------------------------

    void OnUpdateBossFinish(GameObject iNewGO)
    {
        // goBoss is passed by ref, so the helper can replace the field with the newly loaded
        // object.
        Utility.OnUpdateGameObjectFinish(ref this.goBoss, iNewGO);

        if(iNewGO != null)
        {
            UITexture uiTex = this.goBoss.GetComponentInChildren<UITexture>();

            // 這裡就是用來強制校正圖片大小
            if(uiTex != null)
            {
                // The widget is anchored to the tween's object, which forces the loaded image to
                // that size.
                UIWidget widget = this.goBoss.GetComponent<UIWidget>();
                if(widget != null)
                    widget.SetAnchor(this.tweenBoss.gameObject);
            }
        }

        // The finish callback is cleared before PlayForward; otherwise the forward tween would
        // finish by loading the boss again and start another reverse-forward cycle.
        Utility.SetEventDelegate(this.tweenBoss.onFinished, null);
        this.tweenBoss.PlayForward();
    }
	//-------------------------------------------------

    void DisplayDesc()
    {
        eColor colorStatus = eColor.White;
        // Text for a raid that cannot be accepted is drawn in gray, and text for one that can is
        // drawn in white.
        if(!this.mCacheRaid.isCanAccepted)
            colorStatus = eColor.Gray;

        string rCondition = string.Empty;
        // The condition line is built only for a raid that cannot be accepted. Otherwise
        // rCondition stays empty and the description begins with a blank line.
        if(!this.mCacheRaid.isCanAccepted)
        {
            rCondition = this.mCacheRaid.GetConditionInfo();
            if(!string.IsNullOrEmpty(rCondition))
            {
                rCondition = string.Format(
                    "{0}：{1}",
                    Utility.makeColorString(
                        Singleton<GameText>.Instance.GetText(eGameText.MissionCondition),
                        Singleton<GameColor>.Instance.GetColorHex(colorStatus)),
                    rCondition);
            }
        }

        StringBuilder sbDesc = new StringBuilder();
        sbDesc.Append(string.Format("{0}\n", rCondition));
        sbDesc.Append(string.Format("{0}：{1}\n", Singleton<GameText>.Instance.GetText(eGameText.TaskTarget), this.mCacheRaid.RaidTargetDesc));
        sbDesc.Append(string.Format("{0}：{1}x{2}   ", Singleton<GameText>.Instance.GetText(eGameText.MissionCost), Singleton<GameText>.Instance.GetText(eGameText.Strength), this.mCacheRaid.ReqManual));
        // Remaining count is MaxCount minus CompleteCount over MaxCount; for example, MaxCount 5
        // and CompleteCount 2 give "3/5".
        sbDesc.Append(string.Format("{0}：{1}/{2}", Singleton<GameText>.Instance.GetText(eGameText.RemainTime), this.mCacheRaid.MaxCount - this.mCacheRaid.CompleteCount, this.mCacheRaid.MaxCount));

        // 要計算才能知道作用於哪些文字，所以特別另外寫一個方法。
        string rColor = Singleton<GameColor>.Instance.GetColorHex(colorStatus);
        Utility.makeColorString(sbDesc, rColor);

        Utility.setUILabelText(this.labTarget, Utility.makeColorString(sbDesc, rColor));
        Utility.setUILabelText(this.labDesc, Utility.makeColorString(this.mCacheRaid.RaidDesc, rColor));
        Utility.setUILabelText(this.labSlogan, this.mCacheRaid.RaidTips);
    }
	//-------------------------------------------------

    void DisplayReward()
    {
        this.handleRewardGrid.Display(null, this.mCacheRaid.RewardItemList_Show);
    }
    //-------------------------------------------------

    public void OnClickBattle()
    {
        // Ignored while a state transition is running, so a click cannot send a second enter
        // request mid-transition.
        if(StateTransform.IsTransform)
            return;

        // Sends the enter-room request with this raid's RaidID, then calls StopBGM with 2f.
        CClientSendMessage.SendEnterRoom(this.mCacheRaid.RaidID);
        SoundManager.Instance.StopBGM(2f);
    }
	//-------------------------------------------------

    #endregion

    #endregion

    public enum eMode
    {
        /// <summary>
        /// Online redraws the whole panel; StandAlone updates only the boss and the battle button.
        /// </summary>
        Online,
        StandAlone
    }
}
