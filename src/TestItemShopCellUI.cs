/*
 * One row of the test item shop list. SetData shows a CSVItem's name, sort type, description and
 * id, plus a click counter. Each click on the buy button raises that counter and sends a cheat
 * request that adds one of the item.
 */
using UnityEngine;

public class TestItemShopCellUI : MonoBehaviour
{

    public UILabel label_itemName;
    public UILabel label_itemDesc;
    public UILabel label_buyNum;
    public UILabel label_id;
    public UISprite btn_buy;

    CSVItem item;
    int buyNum;
    // Use this for initialization
    void Awake()
    {
    }
    void Start()
    {
        if (btn_buy != null)
        {
            UIEventListener.Get(btn_buy.gameObject).onClick = OnClickBuy;
        }
    }
    private void OnClickBuy(GameObject button)
    {
        buyNum++;
        Utility.setUILabelText(label_buyNum, "" + buyNum);
        // Adds one copy per click, so buyNum equals the copies requested since the cell last took
        // a different item.
        CClientSendMessage.SendCheatCode_AddItem(item.id, 1);
    }
    public void SetData(CSVItem _item)
    {
        if (item != _item) buyNum = 0;
        item = _item;

        // buyNum starts again at 0 when a reused cell shows another item.
        Utility.setUILabelText(label_itemName, item.strname + "(" + item.sort_type + ")");
        Utility.setUILabelText(label_itemDesc, item.strinfo);
        Utility.setUILabelText(label_buyNum, "" + buyNum);
        Utility.setUILabelText(label_id, "" + item.id);
    }
    void OnDestroy()
    {

    }
}
