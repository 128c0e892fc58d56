/*
 * Floating HP and MP display over a role. InitUIBattleRoleStatus stores the role controller and
 * attaches a UIFollowTarget that tracks the role's transform, offset 80 up. Update then reads the
 * actor's current and max values every frame and redraws both sliders and labels.
 */
using UnityEngine;
using System;

public class UIBattleRoleStatus : UIHandler {
	public UISlider playerHP;
	public UISlider playerMP;
	public UILabel playerHPText;
	public UILabel playerMPText;

	#region Properties
	private RoleController mRoleController { get; set; }
	private GameActor mGameActor {
		get { return mRoleController == null ? null : mRoleController.gameActor; }
	}

	private int currentHP { get { return mGameActor == null ? 0 : mGameActor.CurHP; } }
	private int maxHP { get { return mGameActor == null ? 0 : mGameActor.MaxHP; } }
	private int currentMP { get { return mGameActor == null ? 0 : mGameActor.CurMP; } }
	private int maxMP { get { return mGameActor == null ? 0 : mGameActor.MaxMP; } }
	#endregion

	#region Methods
	public void InitUIBattleRoleStatus( RoleController iRoleController ) {
		mRoleController = iRoleController;
		var followTarget = AddComponent<UIFollowTarget>(gameObject);
		followTarget.target = mRoleController.gameObject.transform;
		followTarget.offset = new Vector3( 0, 80f, 0);
	}
	#endregion

	void Update()
	{
		// Before InitUIBattleRoleStatus, or while the role has no actor, nothing is drawn.
		if ( mGameActor == null ) {
			return;
		}

		int hpValue = Math.Max(0, currentHP);
		// A zero value hides the slider object, but the label still shows "0". Otherwise the
		// slider shows the fraction of max, e.g. 30 of 120 gives 0.25. MP follows the same rule.
		if ( hpValue == 0 ) {
			SetGameObjectActive (playerHP.gameObject, false);
		}else{
			SetGameObjectActive (playerHP.gameObject, true);
			playerHP.value = (float)hpValue / maxHP;
		}
		playerHPText.text = hpValue.ToString ();

		int mpValue = Math.Max (0, currentMP);
		if ( mpValue == 0 ) {
			SetGameObjectActive (playerMP.gameObject, false);
		} 
		else 
		{
			SetGameObjectActive (playerMP.gameObject, true);
			playerMP.value = (float)mpValue / maxMP;
		}
		playerMPText.text = mpValue.ToString ();


	}

	void SetGameObjectActive (GameObject iObject, bool iActive) {
		if ( iObject == null ) {
			return;
		}

		if ( iObject.activeSelf != iActive ) {
			iObject.SetActive( iActive );
		}
	}
}
