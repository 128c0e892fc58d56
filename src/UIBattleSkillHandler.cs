/*
 * One skill button on the battle HUD. SetSkillData shows the skill icon and hooks the button to
 * UseSkill, or hides the slot when given null. UseSkill asks OnUseSkill to cast and starts the
 * cooldown only when it returns true. Update counts the cooldown down, drives the fill sprite and
 * text, and enables the button again once the cooldown reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleSkillHandler : UIHandler {
	public UIButton skillButton;
	public UISprite skillIcon;
	public UISprite skillCooldown;
	public UILabel skillCooldownText;

	float mCooldownLength;
	float mSkillCooldown;

	public ActorSkill mSkillData;

	List<KeyCode> mUseKeyCode = new List<KeyCode>();

	public System.Func<ActorSkill,bool> OnUseSkill;

	public void AddHotKey( KeyCode iKeyCode )
	{
		mUseKeyCode.Add( iKeyCode );
	}

	public void ClearHotKey()
	{
		mUseKeyCode.Clear();
	}

	public void SetSkillData( ActorSkill iSkillData )
	{
		mSkillData = iSkillData;
		if ( mSkillData == null ) {
			gameObject.SetActive( false );
			return;
		}

		Utility.SetTexture( skillIcon, mSkillData.GetIcon() );
		
		skillButton.onClick.Add(new EventDelegate(UseSkill));
		gameObject.SetActive( true );
	}

	void UseSkill()
	{
		if ( mSkillCooldown > 0 ) {
			return;
		}

		// The button is disabled even if the cast fails; the next Update with no cooldown turns it
		// back on.
		skillButton.enabled = false;

		var result = false;
		if ( OnUseSkill != null ) {
			result = OnUseSkill(mSkillData);
		}

		if ( result ) {
			mCooldownLength = mSkillData.CoolDownTime;
			mSkillCooldown = mSkillData.CoolDownTime;
		}
	}

	void Awake() {
		gameObject.SetActive( false );
	}

	void Update() {
		if ( mSkillCooldown > 0 )
		{
			mSkillCooldown -= Time.deltaTime;
			// Fill is the remaining fraction: a 5 second cooldown shows 0.2 after 4 seconds, and
			// the seconds text, such as "0.7", appears only below one second.
			skillCooldown.fillAmount = mSkillCooldown / mCooldownLength ;
			if ( mSkillCooldown < 1 ) 
			{
				skillCooldownText.enabled = true;
				skillCooldownText.text = mSkillCooldown.ToString("F1");
			}
			else
			{
				skillCooldownText.enabled = false;
			}
		}
		else
		{
			skillCooldownText.enabled = false;
			skillButton.enabled = true;
			mSkillCooldown = 0;
			skillCooldown.fillAmount = 0;
		}
	}

}
