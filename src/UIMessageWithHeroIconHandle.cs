/*
 * Shows a message dialog that lists hero icons, one cell per hero in the list given to Display.
 * The first Display binds the close button to onClose, with Disable appended, and calls
 * CustodyCell on the grid handle; mStarted keeps this to one run. Each Display then resizes the
 * grid to the list length, fills the cells in list order and activates the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class UIMessageWithHeroIconHandle
{
    #region 欄位
    public GameObject go;
	public Collider btnClose;
    public event Action onClose;

    [HideInInspector]
    public UIHeroIconGridHandle handleGrid = new UIHeroIconGridHandle();
    private bool mStarted = false;
    #endregion

    #region Function
    void DoStart()
    {
        if(this.mStarted)
            return;

        this.onClose += this.Disable;
		Utility.SetOnClick(this.btnClose, this.onClose, UIHandler.eEventDelegateType.Delegate);
        this.handleGrid.CustodyCell();

        this.mStarted = true;
    }
	//-------------------------------------------------
	
    public void Disable()
    {
        this.go.SetActive(false);
    }
	//-------------------------------------------------

    public void Display(List<GameHero> iHeroList)
    {
        this.DoStart();
        
        // The cell count follows the list, so an empty list leaves zero cells. A null list throws
        // at Count before anything is shown.
        UIHeroIconHandler2[] _rGridArr = Utility.UpdateChildCount(this.handleGrid.grid, iHeroList.Count, this.handleGrid.cell);

        for (int i = 0; i < iHeroList.Count; i++)
        {
            _rGridArr[i].handle.Display(iHeroList[i]);
        }

        this.go.SetActive(true);
    }
	//-------------------------------------------------

    #endregion
}
