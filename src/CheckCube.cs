/*
 * A kinematic, invisible trigger that steps by direction while it overlaps a Player-tagged
 * collider other than another CheckCube.
 */
using UnityEngine;

// 範圍檢查盒子
[RequireComponent(typeof(Rigidbody))]
public class CheckCube : MonoBehaviour
{
	// 移動向量
	public Vector3 direction;

	void Awake()
	{
		collider.isTrigger = true;
		rigidbody.isKinematic = true;
		renderer.enabled = false;
	}

	void Update()
	{
		// Keeps the rigidbody awake so trigger-stay callbacks keep arriving.
		rigidbody.WakeUp();
	}

	private void OnTriggerStay(Collider other)
	{
		if(other.tag != "Player") return;

		if(other.GetComponent<CheckCube>() == null)
		{
			transform.position += direction;
		}
	}
}
