/*
 * Requests the store item list in pages of PAGE_PIE_COUNT through CClientSendMessage.
 * QuestStoreItemList sends page 1. After DoStart has subscribed, each reply that MsgHandler raises
 * sends the next page, until the last page has been requested.
 */
using UnityEngine;

public class AsynManager : Singleton<AsynManager>
{
    protected const int State_QuestStoreItem = 1;

    private const int PAGE_PIE_COUNT = 10; //一次要拿幾個
    
    protected int state;

    // 物品列表
    // 分批次請求=> 當前批次數量,總數量, 最大批次數, 全量批次size
    private int all_store_item_count;
    private int max_page;
    private int cur_page;

    /// <summary>
    /// 啟動時初始異步工作類
    /// </summary>
    public void DoStart()
    {
        //異步數據發送
        Singleton<AsynThread>.Instance.Init();

        Singleton<MsgHandler>.Instance.QuestStoreItemList += new MsgHandler.OnQuestStoreItemList(DoStoreItemListResult);
    }

    public void DoDestroy()
    {
        //關閉異步工作類
        Singleton<AsynThread>.Instance.Close();

        // Removing a new delegate instance works because delegates compare equal by target and
        // method.
        Singleton<MsgHandler>.Instance.QuestStoreItemList -= new MsgHandler.OnQuestStoreItemList(DoStoreItemListResult);
    }
    
    #region StoreItemList
    /// <summary>
    /// 異步更新
    /// </summary>
    public void DoUpdate()
    {
    }

    void InitPage(int count)
    {
        all_store_item_count = count;

        // Ceiling division: 25 items give 25 / 10 = 2, plus one for the remainder of 5, so 3
        // pages. 20 items give exactly 2 pages.
        max_page = count / PAGE_PIE_COUNT;

        if (count % PAGE_PIE_COUNT != 0)
        {
            max_page++;
        }
        cur_page = 1;
    }

    /// <summary>
    /// 請求道具列表
    /// </summary>
    public void QuestStoreItemList(int count)
    {
        if (count <= 0)
        {
            return;
        }

        InitPage(count);

        CClientSendMessage.SendItemStoreList(cur_page, PAGE_PIE_COUNT);
    }

    public void DoStoreItemListResult(int addCount)
    {
        // addCount is unused. Before any QuestStoreItemList both counters are 0, so a stray reply
        // sends nothing, and a new QuestStoreItemList restarts from page 1.
        if (cur_page >= max_page)
        {
            return;
        }

        cur_page++;
        CClientSendMessage.SendItemStoreList(cur_page, PAGE_PIE_COUNT);
    }
    #endregion
}
