/*
 * One raid row: SetData shows a raid's name and, once the raid is complete, its rating text;
 * OnClick sends that raid to the shared TestRaidInfoUI panel.
 */
using UnityEngine;

public class TestRaidCellUI : MonoBehaviour {

    public GameObject raidPanel;
    public UILabel label_raidName;
    public UILabel label_rating;
    public GameObject raidStatus;
	private TestRaidInfoUI raidInfoUI;
	private Raid raidData;
	// Use this for initialization
	void Awake () {
		
	}
    void Start()
    {
        
    }
    public void OnClick()
    {
        if (raidInfoUI != null)
        {
            raidInfoUI.SetData(raidData);
        }
    }
	public void SetData(Raid raid, TestRaidInfoUI _raidInfoUI)
	{
		// A null raid leaves the cell's earlier raid and panel in place.
		if(raid == null)
		{
			return;
		}

		this.raidData = raid;
		this.raidInfoUI = _raidInfoUI;
		Utility.setUILabelText(label_raidName, raid.RaidName);
		if (raid.isComplete)
		{
			Utility.setUILabelText(label_rating, Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_RaidRating, (int)raid.Rating));
		}else
		{
			Utility.setUILabelText(label_rating, string.Empty);
		}
		
	}
    void OnDestroy()
    {
        
    }
}
