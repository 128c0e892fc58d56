/*
 * Flashes a character's shared skin material on hit. Hit starts HitWork, which sets the emission
 * color and rim power to mTo for mEffectTime seconds, then restores black and mFrom. The
 * behind-color methods change only the alpha of _RenderBehindColor. Because the shared material is
 * edited, every renderer using it changes too.
 */
using System.Collections;
using UnityEngine;

public class HitEffect : MonoBehaviour
{

	private const string EMISSION_COLOR = "_EmissionColor";
	private const string RIM_POWER = "_RimPower";
	private const string RENDER_BEHIND_COLOR = "_RenderBehindColor";

	private Material mMaterial = null;

	private float mTimer;
	private float mFrom;
	private float mTo = 1;
	/// <summary>
	/// A dark gray, 30 of 255 in each channel.
	/// </summary>
	private Color mColor = new Color(30F / 255F, 30F / 255F, 30F / 255F);
	private float mSpeed;
	private IEnumerator mHitWork;
	private float mEffectTime = .03F;
	// Use this for initialization
	void Start ()
	{
		SkinnedMeshRenderer renderer = GetComponentInChildren<SkinnedMeshRenderer>();
		if(renderer == null || renderer.sharedMaterial == null)
		{
			Debug.LogWarning("renderer not foind");
			return;
		}
		mMaterial = renderer.sharedMaterial;
		mSpeed = 15F;
		enabled = false;
	}

	public void Hit()
	{
		if(mMaterial == null || mMaterial.HasProperty(EMISSION_COLOR) == false || mMaterial.HasProperty(RIM_POWER) == false)
		{
			return;
		}
		mTimer = 0F;
		mFrom = 0F;
		mSpeed = 15F;
		mHitWork = HitWork();
		StartCoroutine(mHitWork);
	}

	public void StopHitEffect()
	{
		// Cancels a running flash and puts the resting values back at once.
		if(mHitWork != null)
		{
			StopCoroutine(mHitWork);
			mMaterial.SetColor(EMISSION_COLOR, Color.black);
			mMaterial.SetFloat(RIM_POWER, mFrom);
		}
	}

	private IEnumerator HitWork()
	{
		// Rim power already at mTo means a flash is running, so this one ends at once instead of
		// overlapping it.
		if(mMaterial.GetFloat(RIM_POWER) == mTo)
		{
			yield break;
		}
		mMaterial.SetColor(EMISSION_COLOR, mColor);
		mMaterial.SetFloat(RIM_POWER, mTo);
		yield return new WaitForSeconds(mEffectTime);
		mMaterial.SetColor(EMISSION_COLOR, Color.black);
		mMaterial.SetFloat(RIM_POWER, mFrom);
	}

	/// <summary>
	/// Disables the behind effect
	/// </summary>
	public void DisableBehind()
	{
		if(mMaterial == null || mMaterial.HasProperty(RENDER_BEHIND_COLOR) == false)
		{
			return;
		}
		Color curColor = mMaterial.GetColor(RENDER_BEHIND_COLOR);
		curColor.a = 0;
		SetBehindColor(curColor);
	}

	public void EnableBehind()
	{
		if(mMaterial == null || mMaterial.HasProperty(RENDER_BEHIND_COLOR) == false)
		{
			return;
		}
		Color curColor = mMaterial.GetColor(RENDER_BEHIND_COLOR);
		// Only alpha changes; the material's current RGB is kept.
		curColor.a = 1;
		SetBehindColor(curColor);
	}

	public void SetBehindColor(Color iColor)
	{
		if (mMaterial == null || mMaterial.HasProperty(RENDER_BEHIND_COLOR) == false)
		{
			return;
		}
		mMaterial.SetColor(RENDER_BEHIND_COLOR, iColor);
	}
}
