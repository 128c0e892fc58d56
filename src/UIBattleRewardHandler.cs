/*
 * Battle reward screen: Start sets the back button to hide this view and close the battle, then
 * fills the scroll list with the BattleResult singleton's items; a null result or list adds
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleRewardHandler : UIHandler {
	public GameObject backToWorldButton;

	public UIBattleScrollHandler scrollObejct;

	public override void CheckUIObject ()
	{
	
	}

	// Use this for initialization
	void Start () {
		// Assigning with = replaces any click handler already on the button.
		UIEventListener.Get (backToWorldButton).onClick = (GameObject go) => {
			CloseBattle();
		};

		BattleResult battleResult = Singleton<BattleResult>.Instance;
		List<ActorItem> itemList = ( battleResult == null ) ? null : battleResult.GetItemList();
		if( itemList != null )
		{
			scrollObejct.AddItem( itemList.ToArray() );
		}
	}


	void CloseBattle()
	{
		this.gameObject.SetActive( false );
		GameWorld.GlobalBattleManager.CloseBattle();
	}
}
