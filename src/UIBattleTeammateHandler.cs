/*
 * Shows one teammate's name, job icon and HP. SetGameActor binds an actor and shows the panel, or
 * hides it for null. The panel starts hidden in Awake, and Update redraws the HP slider and label
 * from the actor every frame.
 */
using UnityEngine;
using System;

public class UIBattleTeammateHandler : UIHandler {
	public UILabel name;
	public UISlider hp;
	public UILabel hpText;
	public UISprite jobIcon;

	private GameActor mGameActor;

	#region Properties
	private int currentHP { get { return mGameActor == null ? 0 : mGameActor.CurHP; } }
	private int maxHP { get { return mGameActor == null ? 0 : mGameActor.MaxHP; } }
	#endregion

	public void SetGameActor( GameActor iGameActor ) {
		if ( iGameActor == null ) {
			gameObject.SetActive( false );
			return;
		}

		mGameActor = iGameActor;

		name.text = mGameActor.GetName();

		// Only GameHero actors get a job icon; others keep the current icon and log a warning.
		if ( mGameActor is GameHero ) {
			SetTexture( jobIcon, (mGameActor as GameHero).GetJobSpriteID() );
		}
		else 
		{
			Debug.LogWarning( name+":初始化職業圖標失敗" );
		}

		gameObject.SetActive( true );
	}

	void Awake() 
	{
		gameObject.SetActive( false );
	}

	void Update()
	{
		int hpValue = Math.Max(0, currentHP);
		// Zero HP hides the slider but still shows "0"; otherwise the slider shows the fraction,
		// e.g. 50 of 200 gives 0.25.
		if ( hpValue == 0 ) {
			SetGameObjectActive (hp.gameObject, false);
		}else{
			SetGameObjectActive (hp.gameObject, true);
			hp.value = (float)hpValue / maxHP;
		}
		hpText.text = hpValue.ToString ();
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
