/*
 * Plays a standby state on wake, then crossfades to a random entry of displayAnimation every 7 to
 * 10 seconds. PlayLevelUp disables the component so the timer stops until RandomPlayAnimation
 * re-enables it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroDisplayAnimationCtrl : MonoBehaviour {

	private const float MIN_GAP = 7F;
	private const float MAX_GAP = 10F;

	private Animator mAnimator = null;
	/// <summary>
	/// Starting at zero makes the first Update pick a random idle at once, replacing the standby
	/// state.
	/// </summary>
	private float mTimer = 0f;

	public List<eAnimationState> displayAnimation = new List<eAnimationState>();

	void Awake()
	{
		mAnimator = GetComponent<Animator>();
		if(mAnimator == null)
		{
			Debug.LogError("角色不能沒有Animator");
		}

		Play(eAnimationState.Standby_1.ToString(), 0.1F);

		displayAnimation.Add(eAnimationState.Idle_1);
		displayAnimation.Add(eAnimationState.Idle_2);
	}

	void Update()
	{
		mTimer -= Time.deltaTime;

		if(mTimer <= 0F)
		{
			RandomPlayAnimation();
			mTimer = Random.Range(MIN_GAP, MAX_GAP);
		}
	}

	public void RandomPlayAnimation()
	{
		enabled = true;
		int index = Random.Range(0, displayAnimation.Count);
		Play(displayAnimation[index].ToString(), 0.1F);
	}

	//執行升等的動作
	public void PlayLevelUp()
	{
		//升等的時候不需要撥放
		enabled = false;
		Play(eAnimationState.LvUp.ToString(), 0.1F);
	}

	void Play(string iStateName, float transitionDuration=0.1F)
	{
		mAnimator.CrossFade(iStateName, transitionDuration, 0, 0F);
	}


}
