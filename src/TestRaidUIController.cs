using UnityEngine;

/// <summary>
/// Dungeon list window; it closes itself on Back or when entering a battle succeeds.
/// </summary>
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
		raidInfoUI = this.GetComponentInChildren<TestRaidInfoUI>();
		InitUIRaidList();
	}

	private void InitUIRaidList()
	{
	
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
		// Subscribed in Awake and removed in OnDestroy, so the handler lives exactly as long as
		// this window.
		Singleton<MsgHandler>.Instance.EnterBattleResult += OnEnterbattleResult;
	}
    void OnDestroy()
    {
        Singleton<MsgHandler>.Instance.EnterBattleResult -= OnEnterbattleResult;
    }
}
