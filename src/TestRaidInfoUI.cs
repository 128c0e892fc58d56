using UnityEngine;

/// <summary>
/// Detail panel for one dungeon, with a button to enter it.
/// </summary>
public class TestRaidInfoUI : MonoBehaviour {

	public UILabel label_raidInfo;
	public UISprite btn_start;
	
	private Raid raidData;

	// Use this for initialization
	void Awake () {
	
	}
    void Start()
    {
        if (btn_start != null)
        {
            UIEventListener.Get(btn_start.gameObject).onClick = OnClickStartBattle;
        }
    }
    public void OnClickStartBattle(GameObject go)
    {
        // raidData is null until SetData runs, so a click before that does nothing.
        if (raidData == null) return;
        CClientSendMessage.SendEnterRoom(raidData.RaidID);
    }
	public void SetData(Raid raid)
	{
		if (raid == null)
		{
			return;
		}

		this.raidData = raid;

		Utility.setUILabelText(label_raidInfo,raid.GetInfo());
	}
    void OnDestroy()
    {
        
    }
}
