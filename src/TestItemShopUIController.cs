/*
 * Paged list of every CSVItem with a positive id, 30 rows to a page. Start wires the back and page
 * buttons, counts the items to get maxPage, and draws page 0. The page buttons move curPage within
 * range and redraw. RefreshItemList refills reused row cells under cellParent, adds cells as
 * needed, destroys the surplus and updates the page label.
 */
using UnityEngine;

public class TestItemShopUIController : MonoBehaviour {
    /// <summary>
    /// Rows per page; it is also the divisor used to compute maxPage.
    /// </summary>
    const int PAGE_NUM = 30;

    public UISprite btn_back;
    public GameObject cellParent;
	public GameObject	cellPrefab;
    public  UIScrollBar scrollBar;
    public UILabel label_page;
    public UISprite btn_prePage;
    public UISprite btn_nextPage;

    private int curPage;
    private int maxPage;

    void setPageText()
    {
        // curPage is zero-based, so the label shows it plus one, for example 1/3 on the first of
        // three pages.
        Utility.setUILabelText(label_page, (curPage + 1) + "/" + maxPage);
    }

	// Use this for initialization
	void Start () {
        if (btn_back != null)
        {
            UIEventListener.Get(btn_back.gameObject).onClick = OnClickBack;
        }
        if (btn_prePage != null)
        {
            UIEventListener.Get(btn_prePage.gameObject).onClick = OnPrePage;
        }
        if (btn_nextPage != null)
        {
            UIEventListener.Get(btn_nextPage.gameObject).onClick = OnNextPage;
        }

        // Only the items the list shows count: not null entries nor ids of zero or below.
        int itemNum = 0;
        foreach (CSVItem item in CSVItem.CSVDataBase_Items.Values)
        {
            if (item != null && item.id > 0) itemNum++;
        }
        // Rounds up: 65 items give 65/30 = 2 full pages, plus one for the 5 left over, so maxPage
        // is 3.
        maxPage = itemNum/PAGE_NUM;
        if (itemNum % PAGE_NUM != 0)
        {
            maxPage++;
        }
        RefreshItemList();
	}

    private void RefreshItemList()
    {
         UIGrid grid = cellParent.GetComponent<UIGrid>();
         if (scrollBar != null)
         {
             scrollBar.value = 0;
         }

        // count below is 1-based, so page 1 covers items with count 31 to 60 (startIndex 31,
        // endIndex 61 exclusive). Paging relies on Values enumerating in the same order on every
        // pass.
        int startIndex = curPage * PAGE_NUM + 1;
        int endIndex = startIndex + PAGE_NUM;
       
        int count = 0;
        int itemCount = 0;
        foreach (CSVItem item in CSVItem.CSVDataBase_Items.Values)
        {
            if (item == null)
            {
                continue;
            }
            if (item.id <= 0)
            {
                continue;
            }
            count++;
            if (count < startIndex || count >= endIndex)
            {
                continue;
            }
         
			GameObject cellObject = null;
			// Cells are reused by position: the first children are refilled, and new cells are
			// added only once itemCount passes the current child count.
			if (itemCount < cellParent.transform.childCount)
			{
				cellObject = cellParent.transform.GetChild(itemCount).gameObject;
			}
			else
			{
				cellObject = NGUITools.AddChild(cellParent, cellPrefab);
			}
			// Counted before the null checks, so a cell that fails them still holds its slot and
			// is kept by the trimming below.
			itemCount ++;

			if (cellObject == null)
			{
				Debug.LogWarning("TestItemShopUIController.InitShopItemList() Error, addCellObject is unll!!!! cellParent = " + cellParent + ",cellPrefab = "
					                 + cellPrefab);
				continue;
			}
			TestItemShopCellUI cellUI = cellObject.GetComponent<TestItemShopCellUI>();
			if (cellUI == null)
			{
				Debug.LogWarning("TestItemShopUIController.InitShopItemList() Error, TestItemShopCellUI component is null!!!");
				continue;
			}
			cellUI.SetData(item);
		}
        //删除多余的格子
		int childCount = grid.transform.childCount;
		int removeCount = childCount - itemCount;
		for (int index = 0; index < removeCount; index++)
		{
			// Removes the last child each time; DestroyImmediate detaches it at once, so
			// childCount shrinks and the next pass finds the new last child.
			GameObject.DestroyImmediate(grid.transform.GetChild(grid.transform.childCount - 1).gameObject);
		}
		grid.repositionNow = true;

        setPageText();
    }

    private void OnNextPage(GameObject button)
    {
        curPage++;
        if (curPage >= maxPage)
        {
            // Clamps at the last page, so pressing Next on the final page just redraws that page.
            curPage = maxPage - 1;
        }
        RefreshItemList();
    }
    private void OnPrePage(GameObject button)
    {
        curPage--;
        if (curPage < 0)
        {
            curPage = 0;
        }
        RefreshItemList();
    }

    private void OnClickBack(GameObject go)
    {
        // Destroys the whole shop panel this component sits on.
        GameObject.DestroyImmediate(this.gameObject);
    }

    // Use this for initialization
    void Awake()
    {
        
    }
    void OnDestroy()
    {
        
    }
}
