/*
 * Hides whatever stands between the main camera and this object. Each frame a ray collects mesh
 * renderers on the FragmentRoot layer into mBlockObjects. A diff against the previous frame's set
 * then hides new blockers and shows again those no longer hit.
 */
using System.Collections.Generic;
using UnityEngine;

public class HideBlockObject : MonoBehaviour
{
	Dictionary<int,GameObject> mBlockObjects = new Dictionary<int, GameObject>();
	Dictionary<int,GameObject> mOldBlockObjects = new Dictionary<int, GameObject>();

	void Update()
	{
		Raycast();
		UpdateBlockObjects();
	}

	void UpdateBlockObjects()
	{
		if(mBlockObjects == null)
		{
			return;
		}
		// Example: old {A,B} and new {B,C}. B is dropped from old and stays hidden, C is hidden,
		// and A is left in old and shown again; old then becomes {B,C}.
		foreach(var k in mBlockObjects)
		{
			if(mOldBlockObjects.ContainsKey(k.Key))
			{
				//存在的話,就從舊的列表中移除
				mOldBlockObjects.Remove(k.Key);
				continue;
			}
			//開始隱藏抵擋物件
			FadoutBlockObject(k.Value);
		}

		// 舊的抵擋物件列表已經徹底挑選過後, 剩下的物件就是需要顯示的物件.
		foreach(var k in mOldBlockObjects)
		{
			// A blocker destroyed since the last frame is null here and is skipped.
			if(k.Value == null)
			{
				continue;
			}
			FadinBlockObject(k.Value);
		}
		mOldBlockObjects.Clear();
		// 合併表
		foreach(var k in mBlockObjects)
		{
			mOldBlockObjects[k.Key] = k.Value;
		}
		mBlockObjects.Clear();
	}

	void FadoutBlockObject(GameObject iGameObject)
	{
		if(iGameObject == null)
		{
			return;
		}

		Renderer blockRenderer = iGameObject.renderer;
		if( blockRenderer != null )
		{
			blockRenderer.enabled = false;
		}
	}

	void FadinBlockObject(GameObject iGameObject)
	{
		if(iGameObject == null)
		{
			return;
		}
		Renderer blockRenderer = iGameObject.renderer;
		if( blockRenderer != null )
		{
			blockRenderer.enabled = true;
		}
	}

	void Raycast()
	{
		var camera =  Camera.main;
		if(camera == null)
		{
			return;
		}

		var cameraPos = camera.transform.position;
		var forward = transform.position - cameraPos;
		float distance = Vector3.Distance(cameraPos, transform.position);
		// The ray's length equals the camera distance, so nothing behind this object is hidden.
		RaycastHit[] hits = Physics.RaycastAll(cameraPos, forward.normalized, distance, (1<<LayerMask.NameToLayer("FragmentRoot")));
		foreach(RaycastHit hit in hits)
		{
			foreach(MeshRenderer r in hit.transform.GetComponentsInChildren<MeshRenderer>())
			{
				GameObject obj =	r.gameObject;
				int hashCode = obj.GetHashCode();
				if(!mBlockObjects.ContainsKey(hashCode))
				{
					mBlockObjects.Add(hashCode, obj);
				}
			}
		}
	}
}
