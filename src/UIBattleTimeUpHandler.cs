/*
 * Time-up screen: Update adds frame time until three seconds have passed, then sets the back
 * button to close the battle and disables itself, so this happens only once.
 */
using UnityEngine;

public class UIBattleTimeUpHandler : UIHandler {
	public GameObject backToWorldButton;

	private float WAIT_TIME = 3;
	private float mTimer;

	public override void CheckUIObject ()
	{
	
	}

	void Start()
	{
		mTimer = 0;
	}

	void Update()
	{
		mTimer += Time.deltaTime;

		if (mTimer >= WAIT_TIME) {
			CreateButtontListener();
			enabled = false;
		}
	}

	void CreateButtontListener()
	{
		UIEventListener.Get(backToWorldButton).onClick = (GameObject go) => {
			GameWorld.GlobalBattleManager.CloseBattle();
		};
	}
}
