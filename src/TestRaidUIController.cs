/*
 * Raid list screen. Start finds the TestRaidInfoUI child and builds one TestRaidCellUI per raid,
 * each linked to that panel. The back button, or an EnterBattleResult from MsgHandler, destroys
 * the screen.
 */
using UnityEngine;

public class TestRaidUIController : MonoBehaviour {

    public UISprite btn_back;
    public GameObject cellParent;
    public GameObject cellPrefab;

	private TestRaidInfoUI raidInfoUI;
	
	// Use this for initialization
	void Start () {
        if (btn_back != null)
        {
            UIEventListener.Get(btn_back.gameObject).onClick = OnClickBack;
        }
		// Must be found before InitUIRaidList, because each cell stores this reference when its
		// SetData runs.
		raidInfoUI = this.GetComponentInChildren<TestRaidInfoUI>();
		InitUIRaidList();
	}

	private void InitUIRaidList()
	{
	
		// One cell a raid, named after its id; a click shows it in the info panel.
		foreach (Raid raid in Raid.GetAllRaidList())
		{
			GameObject cellObject = NGUITools.AddChild(cellParent, cellPrefab);
			cellObject.name = "raid" + raid.RaidID;
			cellObject.GetComponent<TestRaidCellUI>().SetData(raid, raidInfoUI);
		}
		cellParent.GetComponent<UIGrid>().repositionNow = true;
	}
   

    private void OnClickBack(GameObject go)
    {
        GameObject.DestroyImmediate(this.gameObject);
    }

    private void OnEnterbattleResult(int enterRaidId)
    {
        // 收到成功结果.
        GameObject.DestroyImmediate(this.gameObject);
    }
	void Awake () 
	{
		// Paired with the removal in OnDestroy, which runs when either handler destroys this
		// object.
		Singleton<MsgHandler>.Instance.EnterBattleResult += OnEnterbattleResult;
	}
    void OnDestroy()
    {
        Singleton<MsgHandler>.Instance.EnterBattleResult -= OnEnterbattleResult;
    }
}
