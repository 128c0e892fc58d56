/*
 * Builds a scrollable table of raids grouped by difficulty, with one collapsible grid per
 * difficulty in the fixed order S, A, B, C, D, Daily, Urgent, Backup. It also handles selecting a
 * raid, stepping to neighbouring raids and scrolling to them. Display buckets the raids, rebuilds
 * the grids, hides the empty ones and keeps a flat mRaidList in table order, which GetRaid walks
 * for up and down steps. mCurPopupGrid tracks the grid that is popped open. OnToggleGrid and
 * OnAnimFinish use it to close one grid before opening another, and when the animation ends the
 * scroll view is positioned around the current raid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class UIRaidTableHandle
{
    public enum eKeyCode
    {
        UP,
        DOWN
    }

    #region 欄位
    public GameObject go;
    public UIScrollView scrollView;
    /// <summary>
    /// Filled lazily by the bar property and cached once found.
    /// </summary>
    UIProgressBar mBar;

    public UITable table;
    public UIRaidScrollGridHandler grid;

    private UIRaidScrollGridHandler mCurPopupGrid = null;
    private Raid mCurRaid = null;

    private Dictionary<e_type_RaidDifficulty, UIRaidScrollGridHandler> mGridList = new Dictionary<e_type_RaidDifficulty, UIRaidScrollGridHandler>();
    private List<Raid> mRaidList = new List<Raid>();
    #endregion

    #region 屬性
    public UIProgressBar bar
    {
        get
        {
            // When both scroll bars exist, the vertical one wins because it is assigned second.
            if (mBar == null && this.scrollView != null)
            {
                if (this.scrollView.horizontalScrollBar != null)
                    mBar = this.scrollView.horizontalScrollBar;

                if (this.scrollView.verticalScrollBar != null)
                    mBar = this.scrollView.verticalScrollBar;
            }
            return mBar;
        }
    }
    public Dictionary<e_type_RaidDifficulty, UIRaidScrollGridHandler> GridList { get { return this.mGridList; } }
    #endregion

    #region Function
    public void Disable()
    {
        this.go.SetActive(false);
    }

    public void Display(List<Raid> iRaidList)
    {
        this.go.SetActive(true);

        Dictionary<e_type_RaidDifficulty, List<Raid>> _RaidDict = new Dictionary<e_type_RaidDifficulty, List<Raid>>();
        
        this.ToDoAllGrid((e_type_RaidDifficulty _iEnum, int _iIndex) =>
        {
            // All eight difficulty keys are added in advance, so a raid whose difficulty is
            // outside these eight throws at the lookup below.
            _RaidDict.Add(_iEnum, new List<Raid>());
        });

        foreach(Raid it in iRaidList)
        {
            _RaidDict[it.RaidDifficulty].Add(it);
        }
        
        // Both collections are rebuilt on every Display, so cell lookups see only the raids passed
        // to the latest call.
        this.mGridList.Clear();
        this.mRaidList.Clear();

        // The dictionary always holds eight keys, so the table always gets eight grid children,
        // and empty ones are hidden below.
        UIRaidScrollGridHandler[] _GridHanders = Utility.UpdateChildCount(this.table, _RaidDict.Count, this.grid);

        this.ToDoAllGrid((e_type_RaidDifficulty _iEnum, int _iIndex) =>
        {
            // Every difficulty gets a grid entry even when its grid is hidden, so mGridList
            // lookups by difficulty never miss.
            this.mGridList.Add(_iEnum, _GridHanders[_iIndex]);


            if (_RaidDict[_iEnum].Count == 0)
            {
                _GridHanders[_iIndex].gameObject.SetActive(false);
            }
            else
            {
                _RaidDict[_iEnum].Sort(new ComparerCustom<Raid>(_iRaid => _iRaid.SortID));

                // mRaidList is ordered by difficulty, then by SortID within each difficulty. For
                // example, two S raids followed by one A raid sit at indices 0, 1 and 2, so
                // stepping DOWN from index 1 reaches the A raid.
                this.mRaidList.AddRange(_RaidDict[_iEnum]);

                _GridHanders[_iIndex].onToggle = this.OnToggleGrid;
                _GridHanders[_iIndex].onAnimFinish = this.OnAnimFinish;

                _GridHanders[_iIndex].Display(_iEnum, _RaidDict[_iEnum]);
            }
        });
       
        // 排列各個關卡類型grid的位置
        this.table.Reposition();
        // The grids are repositioned and the scroll is reset after all grids are filled, so the
        // layout uses their final sizes.
        this.scrollView.ResetPosition();

    }
	//-------------------------------------------------

    /// <summary>
    /// <para> 只用於初始進入 或 清空記錄檔後再進來時 </para>
    /// <para> 做用：出現該任務選項 </para>
    /// </summary>
    public void ActiveToggle(Raid iRaid)
    {
        if(iRaid == null)
            return;

        // The grid toggle opens before the cell toggle. The CellList lookup requires iRaid to have
        // been passed to the latest Display.
        this.mGridList[iRaid.RaidDifficulty].ActiveToggle();
        this.mGridList[iRaid.RaidDifficulty].CellList[iRaid].ActiveToggle();
        // OnAnimFinish is called directly so that the popup and scroll logic runs once for this
        // selection.
        this.OnAnimFinish();
    }

    /// <param name="iToDo">
    /// 參數1： e_type_RaidDifficulty 類型
    /// 參數2： 執行的順序
    /// </param>
    private void ToDoAllGrid(Action<e_type_RaidDifficulty, int> iToDo)
    {
        iToDo(e_type_RaidDifficulty.Diffi_S, 0);
        iToDo(e_type_RaidDifficulty.Diffi_A, 1);
        iToDo(e_type_RaidDifficulty.Diffi_B, 2);
        iToDo(e_type_RaidDifficulty.Diffi_C, 3);
        iToDo(e_type_RaidDifficulty.Diffi_D, 4);
        iToDo(e_type_RaidDifficulty.Diffi_Daily, 5);
        iToDo(e_type_RaidDifficulty.Diffi_Urgent, 6);
        iToDo(e_type_RaidDifficulty.Diffi_Backup, 7);
    }
    //-------------------------------------------------

    private void OnToggleGrid(UIRaidScrollGridHandler iGridHandler)
    {
        // 展開 grid
        if (iGridHandler.toggleValue)
        {
            // A grid pops open at once only when no other is open. Otherwise the open grid closes
            // first, and OnAnimFinish opens this grid once that closing animation ends.
            if (this.mCurPopupGrid == null)
                iGridHandler.PlayPopup(true);

            this.mCurPopupGrid = iGridHandler;
        }
        // 收起 grid
        else
        {
            // The tracked grid is cleared only when no toggle in the group is active, which means
            // this close was not caused by another grid opening.
            if (UIToggle.GetActiveToggle(this.grid.toggleGroup) == null)
                this.mCurPopupGrid = null;

            iGridHandler.PlayPopup(false);
        }
    }
    //-------------------------------------------------

    private void OnAnimFinish()
    {
        // 如果目前 grid 的動畫方向為 關閉，則會開始收 grid，當完成時再打開。
        if (this.mCurPopupGrid != null && !this.mCurPopupGrid.animCurForward)
        { this.mCurPopupGrid.PlayPopup(true); return; }

        // 等畫面的動畫重整完畢才找位置
        this.WithinScroll(this.mCurRaid);
    }
    //-------------------------------------------------

    public void OnClickDownUpArrow(Raid iRaid, eKeyCode iKeyCode)
    {
        // Records the raid stepped from; later scroll positioning in OnAnimFinish works from this
        // raid.
        this.mCurRaid = iRaid;

        Raid _rRaid = this.GetRaid(iRaid, iKeyCode);

        // At either end of the list the neighbour is null, and ActiveToggle then does nothing.
        this.ActiveToggle(_rRaid);
    }
    //-------------------------------------------------

    private Raid GetRaid(Raid iRaid, eKeyCode iDirection)
    {
        // With fewer than two raids there is no neighbour to step to.
        if(this.mRaidList == null || this.mRaidList.Count <= 1)
            return null;

        for (int i = 0; i < this.mRaidList.Count; i++)
        {
            if (this.mRaidList[i] == iRaid)
            {
                // Up
                if (iDirection == eKeyCode.UP)
                    return (i == 0) ? null : this.mRaidList[i - 1];

                // Down
                else if (iDirection == eKeyCode.DOWN)
                    return (i == this.mRaidList.Count - 1) ? null : this.mRaidList[i + 1];
            }
        }
        // Also reached when iRaid is not in mRaidList.
        return null;
    }
    //-------------------------------------------------

    private Transform GetTrans(Raid iRaid)
    {
        if(iRaid == null)
            return null;

        return this.mGridList[iRaid.RaidDifficulty].CellList[iRaid].labName.transform;
    }
    //-------------------------------------------------

    private bool IsVisible(Raid iRaid)
    {
        return this.IsVisible(this.GetTrans(iRaid));
    }
    //-------------------------------------------------

    private bool IsVisible(Transform iTrans)
    {
        // A null transform counts as visible, so when there is no neighbour in a direction, no
        // scroll is made toward it.
        if(iTrans == null)
            return true;

        UIWidget _rWidget = iTrans.GetComponent<UIWidget>();

        if (!this.scrollView.panel.IsVisible(_rWidget))
            return false;

        return true;
    }
    //-------------------------------------------------

    private void WithinScroll(Raid iRaid)
    {
        // With no raid, or when that raid's grid is not expanded, the scroll view just resets to
        // its start.
        if(iRaid == null || !this.mGridList[iRaid.RaidDifficulty].animCurForward)
        {
            this.scrollView.ResetPosition();
            return;
        }

        // The neighbour below is checked first; only when it is visible is the neighbour above
        // checked.
        if(this.WithinScroll(iRaid, eKeyCode.DOWN))
             return;

        if(this.WithinScroll(iRaid, eKeyCode.UP))
            return;
    }
    //-------------------------------------------------

    private bool WithinScroll(Raid iRaid, eKeyCode iDirection)
    {
        // When the neighbour in this direction is out of view, the current raid's label is
        // scrolled to that direction's anchor point.
        if(!this.IsVisible(this.GetRaid(iRaid, iDirection)))
        {
            this.WithinScroll(this.GetTrans(iRaid), iDirection);
            return true;
        }
        return false;
    }
    //-------------------------------------------------

    private void WithinScroll(Transform iTarget, eKeyCode iDirection)
    {
        if (iTarget == null || this.scrollView == null || this.scrollView.panel == null)
            return;

        // 依照 UP/DOWN 給定 2/5 的偏移位置
        Vector3[] corners = this.scrollView.panel.worldCorners;
        // In NGUI, worldCorners[0] is bottom-left and [2] is top-right. For a panel spanning world
        // y 0 to 10, DOWN aims at y 4 and UP aims at y 6.
        Vector3 v = Vector3.Lerp(corners[0], corners[2], (iDirection == eKeyCode.UP) ? 0.6f : 0.4f);
        Transform _rTrans = this.scrollView.panel.cachedTransform;
        Vector3 vCenter = _rTrans.InverseTransformPoint(iTarget.position);
        Vector3 vOffset = _rTrans.InverseTransformPoint(v);

        // The offset runs from the aim point to the target in the panel's local space; subtracting
        // it from the panel position brings the target onto the aim point.
        Vector3 vFinalOffset = vCenter - vOffset;

        if (!this.scrollView.canMoveHorizontally) vFinalOffset.x = 0f;
        if (!this.scrollView.canMoveVertically) vFinalOffset.y = 0f;
        // Axes the view cannot move along are zeroed, and so is z. SpringPanel then eases the
        // panel to its new position with strength 10.
        vFinalOffset.z = 0f;

        // 移動滾軸位置
        SpringPanel.Begin(this.scrollView.panel.cachedGameObject, _rTrans.localPosition - vFinalOffset, 10f);
    }
    //-------------------------------------------------


    #endregion

}
