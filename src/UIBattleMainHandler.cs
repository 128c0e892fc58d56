/*
 * Drives the in-battle HUD for the main player. Awake subscribes OnBattleStart to the battle
 * manager's battleStart event. When that event fires, the exit and camera buttons are wired,
 * LinkPlayerUI binds skills, roll, attack, portrait and hurt effects to the main player, and three
 * value watchers get getters for player HP, player MP and summed enemy HP. Each frame Update asks
 * those watchers to check their getters, with OnHPChanged, OnMPChanged and OnEnemyHPChanged as
 * their change handlers, and redraws the battle timer. OnDestroy removes both event subscriptions.
 */
using UnityEngine;
using System;
using System.Linq;

public class UIBattleMainHandler : UIHandler {
	#region const
	private const int ONE_BAR_HP_COUNT = 10000; //Boss的HP計數大於這個數，就會有數字表示還有幾條HP
	private const float PLAYER_LOW_HP_WARNING_PERCENT = 0.2f; //角色生命少於最大生命的20%，會顯示警告
	#endregion

	#region Objects
	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke most recently.
	/// </summary>
	public static UIBattleMainHandler uiBattleMainHandler;
	public UISlider bossHP;
	public UILabel bossHPCount;
	public UILabel battleTimerMinute;
	public UILabel battleTimerSceond;
	public UIButton skillButton1;
	public UIButton skillButton2;
	public UIButton skillButton3;
	public GameObject attackButton;
	public GameObject rollButton;
	public GameObject cmaeraChangeButton;
	public UILabel cmaeraChangeIndexText;

	public UIBattleSkillHandler skillHandler1;
	public UIBattleSkillHandler skillHandler2;
	public UIBattleSkillHandler skillHandler3;

	public UISprite playerIcon;
	public UISprite playerFrame;
	public UISlider playerHP;
	public UISlider playerMP;
	public UILabel playerHPText;
	public UILabel playerMPText;
	public UITweener playerMPTween;
	public GameObject playerMPwarningText;
	public GameObject exitButton;
	public GameObject lowHPWarning;

	public UIBattleTeammateHandler[] teamMateHandler;
	public UITweener injureObject;
	public ShakeObject shakeObject;
	public UIAnalogStick analogStick;
	#endregion

	#region Values
	MainPlayerController mPlayer;
	/// <summary>
	/// Polled in Update; their getters and valueChanged handlers are assigned only in
	/// OnBattleStart, after the player link succeeds.
	/// </summary>
	ChangedNotifyValue<int> currentHP = new ChangedNotifyValue<int>(),
		currentMP = new ChangedNotifyValue<int>(),
		enemyHP = new ChangedNotifyValue<int>();

	private GameActor mGameActor {
		get { return mPlayer == null ? null : mPlayer.gameActor; }
	}

	private int maxHP { get { return mGameActor == null ? 0 : mGameActor.MaxHP; } }
	private int maxMP { get { return mGameActor == null ? 0 : mGameActor.MaxMP; } }
	/// <summary>
	/// Reads the value last held by the HP watcher, not the actor directly.
	/// </summary>
	private bool isDeath { get { return currentHP.value <= 0; } }

	private bool isShowQuitGameDialog = false;
	#endregion

	public override void CheckUIObject ()
	{
	
	}

	public void Awake()
	{
		uiBattleMainHandler = this;
		// OnBattleStart runs only if battleStart fires after this subscription is made.
		GameWorld.GlobalBattleManager.battleStart += OnBattleStart;
	}

	public void OnDestroy()
	{
		//自動完成的腳本加入檢查，原因不知----***
		if( GameWorld.GlobalBattleManager != null) 
			GameWorld.GlobalBattleManager.battleStart -= OnBattleStart;

		// Undoes the actorHurt subscription made at the end of LinkPlayerUI.
		if ( mPlayer != null )
			mPlayer.actorHurt -= OnRoleHurt;
	}

	private void OnBattleStart() {
		UIEventListener.Get (exitButton).onClick += (GameObject go) => {
			ShowQuitGameDialog ();	
		};

		UIEventListener.Get (cmaeraChangeButton).onClick += (GameObject go) => {
			ChangeCameraSetting ();	
		};

		if ( playerMPwarningText!= null ) playerMPwarningText.SetActive (false);
		// Shows the camera setting index one-based, so index 0 displays "1".
		if ( cmaeraChangeIndexText!= null ) cmaeraChangeIndexText.text = (GameWorld.GlobalBattleManager.currentUseCameraSetttingIndex+1).ToString();

		MainPlayerController role = GameWorld.GlobalBattleManager.mainPlayer as MainPlayerController;
		var isLinkPlayer = LinkPlayerUI(role);

		// On failure the whole HUD is hidden and the watchers get no getters; Update keeps
		// returning early because mPlayer stays null.
		if ( isLinkPlayer == false ) {
			Debug.LogWarning( "戰鬥介面與腳色資料連結失敗" );
			this.gameObject.SetActive( false );
			return;
		}

		currentHP.getCurrentValue = () => {
			return mGameActor == null ? 0 : mGameActor.CurHP;
		};
		currentHP.valueChanged = OnHPChanged;

		currentMP.getCurrentValue = () => {
			return mGameActor == null ? 0 : mGameActor.CurMP;
		};
		currentMP.valueChanged = OnMPChanged;

		enemyHP.getCurrentValue = () => {
			return GetEnemyHP();
		};
		enemyHP.valueChanged = OnEnemyHPChanged;

		// Runs after LinkPlayerUI, so mGameActor is set and the main player can be skipped in the
		// team list.
		InitTeamMateUI();
	}

	void ChangeCameraSetting ()
	{
		if ( GameWorld.GlobalBattleManager != null )
		{
			GameWorld.GlobalBattleManager.UseNextCameraSetting();
		}

		if ( cmaeraChangeIndexText!= null ) cmaeraChangeIndexText.text = (GameWorld.GlobalBattleManager.currentUseCameraSetttingIndex+1).ToString();
	}

	void ShowQuitGameDialog()
	{
		// Confirm sends the battle-leave message and stops the background music; both buttons
		// clear isShowQuitGameDialog.
		System.Action yesCallBack = ()=> 
		{
			CClientSendMessage.SendBattleLeave();
			SoundManager.Instance.StopBGM(2, null);

			isShowQuitGameDialog = false;
		};


		System.Action noCallBack = ()=>
		{
			isShowQuitGameDialog = false;
		};

		isShowQuitGameDialog = true;

		// Return confirms and Escape cancels.
		Singleton<UIManager>.Instance.DisplayMessageDialog(
			eGameText.Msg_C_Ask_Quit, 
			yesCallBack,
			noCallBack,
			eGameText.Msg_Btn_Confirm,
			eGameText.Msg_Btn_Cancel,
			KeyCode.Return,
			KeyCode.Escape);
	}

	private void InitTeamMateUI()
	{
		int index = 0;

		if ( teamMateHandler == null ) {
			return;
		}

		var teamMembers = GameWorld.GlobalBattleManager.GetPlayerTeamMembers();
		foreach ( var member in teamMembers ) {
			if ( member == mGameActor ) {
				continue; // 只處理不是主玩家的GameActor，畫面最多出現三個隊友
			}

			// Teammates beyond the handler array are not shown; slots left unfilled stay hidden
			// because UIBattleTeammateHandler deactivates itself in Awake.
			if ( teamMateHandler.Length <= index ) {
				Debug.LogWarning( name + ": 偵測到沒有足夠的UI可以顯示隊友的資料" );
				break;
			}

			teamMateHandler[index].SetGameActor( member );
			index++;
		}
	}

	public bool LinkPlayerUI(MainPlayerController iPlayer)
	{
		if ( iPlayer == null ) {
			Debug.LogWarning( "欲連結介面的角色不可為空" );
			return false;
		}
			
		// Set before the skill and button lambdas are made; they read mPlayer when they run.
		mPlayer = iPlayer;

		// skill
		skillHandler1.SetSkillData( mPlayer.GetSkillData(e_type_skill_usePos.pos_skill1) );
		// The returned bool decides in UIBattleSkillHandler whether the cooldown starts; slots 1
		// to 3 get hotkeys 1/U, 2/I and 3/O.
		skillHandler1.OnUseSkill = (ActorSkill skillData) => {
			return mPlayer.UseSkill(e_type_skill_usePos.pos_skill1, true );
		};
		skillHandler1.AddHotKey(KeyCode.Alpha1);
		skillHandler1.AddHotKey(KeyCode.U);

		skillHandler2.SetSkillData( mPlayer.GetSkillData(e_type_skill_usePos.pos_skill2) );
		skillHandler2.OnUseSkill = (ActorSkill skillData) => {
			return mPlayer.UseSkill(e_type_skill_usePos.pos_skill2, true );
		};
		skillHandler2.AddHotKey(KeyCode.Alpha2);
		skillHandler2.AddHotKey(KeyCode.I);

		skillHandler3.SetSkillData( mPlayer.GetSkillData(e_type_skill_usePos.pos_skill3) );
		skillHandler3.OnUseSkill = (ActorSkill skillData) => {
			return mPlayer.UseSkill(e_type_skill_usePos.pos_skill3, true );
		};
		skillHandler3.AddHotKey(KeyCode.Alpha3);
		skillHandler3.AddHotKey(KeyCode.O);


		if ( rollButton != null )
		{
			UIEventListener.Get(rollButton).onClick += (GameObject go) =>
			{
				Vector3 vec = Vector3.zero;
				if ( analogStick != null && analogStick.enableAnalogStick )
				{
					// Camera forward flattened onto the ground plane; right is that vector turned
					// a quarter turn, e.g. forward (0,0,1) gives right (1,0,0).
					Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
					forward.y = 0;
					forward = forward.normalized;
					Vector3 right = new Vector3(forward.z, 0, -forward.x);
					
					// Stick x maps to camera right and stick y to camera forward, so pushing up
					// rolls away from the camera; with the stick disabled the roll gets a zero
					// vector.
					vec =		    analogStick.headShift.x * right +    analogStick.headShift.y * forward;    
				}

				mPlayer.Rolling(vec);
			};
		}

		if ( attackButton != null )
		{
			UIEventListener.Get(attackButton).onClick += (GameObject go) =>
			{
				// With the stick disabled the click calls Attack(true), and with it enabled it
				// calls PlayerAttack; with no stick assigned the click does nothing.
				if ( analogStick != null )
				{
					if( !analogStick.enableAnalogStick ){
						mPlayer.Attack( true );
					}else{
						mPlayer.PlayerAttack();
					}
				}
			};
		}

		// Portrait and frame colour are set only for GameHero actors.
		if (mGameActor is GameHero) {
			SetTexture (playerIcon, (mGameActor as GameHero).GetIcon ());
			playerFrame.color = (mGameActor as GameHero).GetNextGradeColor();
		}

		mPlayer.actorHurt += OnRoleHurt;
		return true;
	}

	void Update()
	{
		// Nothing is polled until LinkPlayerUI has set mPlayer.
		if (mPlayer == null) {
			return;
		}

		if (GameWorld.GlobalBattleManager == null) {
			return;
		}

		currentHP.CheckCurrentValue ();
		currentMP.CheckCurrentValue ();
		enemyHP.CheckCurrentValue ();

		// battleLeftTime is taken as milliseconds: 125000 shows "2" and ":5" with no zero padding,
		// and any hours part is not shown.
		TimeSpan timeSpan = new TimeSpan(0,0,0,0,GameWorld.GlobalBattleManager.battleLeftTime);
		battleTimerMinute.text = timeSpan.Minutes.ToString();
		battleTimerSceond.text = ":"+timeSpan.Seconds.ToString();
	}

	void OnRoleHurt()
	{
		// Rewinding first lets each hit restart the flash even while the previous one is still
		// playing.
		injureObject.ResetToBeginning ();
		injureObject.PlayForward ();

		shakeObject.CallShake ();
	}

	void SetGameObjectActive (GameObject iObject, bool iActive) {
		if ( iObject == null ) {
			return;
		}

		// SetActive is called only when the state differs; a null object is ignored.
		if ( iObject.activeSelf != iActive ) {
			iObject.SetActive( iActive );
		}
	}

	private void OnHPChanged(int iNewValue) {
		int hpValue = Math.Max( 0, iNewValue );

		// At zero the bar object is hidden rather than drawn empty, and the low-HP warning goes
		// off with it.
		if ( hpValue == 0 ) {
			SetGameObjectActive (playerHP.gameObject, false);
			SetGameObjectActive (lowHPWarning, false);

		} else {
			SetGameObjectActive (playerHP.gameObject, true);
			playerHP.value = (float)hpValue / maxHP;

			// The slider holds HP as a fraction of max, so 100 of 500 HP gives 0.2 and shows the
			// warning.
			if (playerHP.value <= PLAYER_LOW_HP_WARNING_PERCENT) {
				SetGameObjectActive (lowHPWarning, true);
			} else {
				SetGameObjectActive (lowHPWarning, false);
			}
		}

		playerHPText.text = hpValue.ToString ();
	}

	private void OnMPChanged(int iNewValue) {
		int mpValue = Math.Max( 0, iNewValue );

		if ( mpValue == 0 ) {
			SetGameObjectActive (playerMP.gameObject, false);

			// The tween's enabled state works as the warning flag: at zero MP the text and tween
			// start only while it is off, and the first nonzero value turns both off again.
			if ( !playerMPTween.enabled ) {
				playerMPwarningText.SetActive (true);

				playerMPTween.ResetToBeginning ();
				playerMPTween.Play (true);
			}

		} else {
			SetGameObjectActive (playerMP.gameObject, true);
			playerMP.value = (float)mpValue / maxMP;

			if ( playerMPTween.enabled ) {
				playerMPwarningText.SetActive (false);
				playerMPTween.enabled = false;
			}
		}

		playerMPText.text = mpValue.ToString ();
	}

	private void OnEnemyHPChanged(int iNewValue) {
		// Whole bars beyond the one currently shown. The counter is hidden when at most one
		// full bar's worth remains.
		int hpBarCount = (iNewValue - 1) / ONE_BAR_HP_COUNT;

		// For example, 25000 HP gives 24999/10000 = 2 and shows "2", and 10000 gives 0 and hides
		// it; 0 gives -1/10000, which C# truncates to 0.
		if ( hpBarCount > 0 ) {
			if ( ! bossHPCount.gameObject.activeSelf ) {
				bossHPCount.gameObject.SetActive( true );
			}
			bossHPCount.text = hpBarCount.ToString();
		} else {
			bossHPCount.gameObject.SetActive( false );
		}

		// 血條的表示模式: 10經血條+最後一條未滿的血條
		float hpBarIndicator = iNewValue % ONE_BAR_HP_COUNT / (float)ONE_BAR_HP_COUNT;
		// A positive exact multiple would otherwise look empty, so 20000 HP shows a full bar
		// beside "1", 25000 gives 0.5, and 0 stays empty.
		if ( hpBarIndicator == 0 && iNewValue > 0 ) {
			hpBarIndicator = 1;
		}

		bossHP.value = hpBarIndicator;
	}

	private int GetEnemyHP()
	{
		var enemyTeamMembers = GameWorld.GlobalBattleManager.GetEvemyTeamMembers();
		int result = 0;
		if ( enemyTeamMembers != null ) {
			for ( int i = 0; i < enemyTeamMembers.Count; i++ ) {
				var actor = enemyTeamMembers[i];
				// Only positive HP is summed, so an enemy below zero does not lower the total:
				// 3000, -50 and 1200 give 4200. A null list gives 0.
				if ( actor.CurHP > 0 ) {
					result += actor.CurHP;
				}
			}
		}

		return result;
	}
}
