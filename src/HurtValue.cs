using UnityEngine;

[RequireComponent(typeof(TextMesh))]
[RequireComponent(typeof(MeshRenderer))]
public class HurtValue : MonoBehaviour 
{
	private TextMesh mTextMesh;

	/// <summary>
	/// Read in Awake, so changing it after the object is created has no effect on its lifetime.
	/// </summary>
	public float lifeTime = 2f;
	// Use this for initialization
	private void Awake () 
	{
		mTextMesh = GetComponent<TextMesh>();
		Destroy(gameObject, lifeTime);
	}

	// Update is called once per frame
	public void Update () 
	{
		// Rises one world unit per second, so it climbs about two units over the default lifetime.
		transform.position += Vector3.up * Time.deltaTime;
	}

	public void SetValue(int iValue)
	{
		mTextMesh.text = iValue.ToString();
	}
}
