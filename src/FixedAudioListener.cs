/*
 * Keeps one shared AudioListener on its own object, created on first use, which SetListener can
 * attach to a target. Every frame the listener turns to face the main camera's horizontal forward
 * direction.
 */
using UnityEngine;

[RequireComponent(typeof(AudioListener))]

public class FixedAudioListener : MonoBehaviour
{
	private Transform mCameraTransform;

	private static AudioListener mInstance = null;
	/// <summary>
	/// The listener is recreated whenever the cached one has been destroyed, since a destroyed
	/// Unity object compares equal to null.
	/// </summary>
	public static AudioListener listener
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = CreateNewAudioListener();
			}
			return mInstance;
		}
	}

	public static void SetListener(GameObject iTarget)
	{
		var lis = listener.transform;
		if(iTarget == null)
		{
			// A null target only detaches the listener, leaving it at its current world position.
			lis.parent = null;
			return;
		}
		lis.parent = iTarget.transform;
		lis.localPosition = Vector3.zero;
	}
	
	private static AudioListener CreateNewAudioListener()
	{
		var go = new GameObject("FixedAudioListener");
		go.AddComponent<FixedAudioListener>();
		return go.GetComponent<AudioListener>();
	}
	
	void Start ()
	{
		if(Camera.main != null)
			mCameraTransform = Camera.main.transform;
	}
	
	void Update ()
	{
		// Follows the main camera there is now, once the one it followed is gone or there was none.
		if(mCameraTransform == null && Camera.main != null)
			mCameraTransform = Camera.main.transform;
		if(mCameraTransform == null)
			return;
		Vector3 forword = mCameraTransform.forward;
		forword.y = 0.0f;
		transform.LookAt(forword + transform.position);
	}

	void OnDestroy()
	{
	}
}
