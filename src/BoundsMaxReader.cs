/*
 * Measures a model's horizontal extent with four invisible trigger walls that start at the origin.
 * Each wall moves outward in +z, +x, -z or -x while it overlaps a Player-tagged collider that is
 * not another wall. GetRange reads the largest absolute x or z among the walls' positions. Reset
 * hides the walls and puts them back at the origin for a new measurement. The walls are created in
 * Start, so GetRange and Reset do nothing before then.
 */
using UnityEngine;

// 用來讀取模型範圍大小的物件
public class BoundsMaxReader : MonoBehaviour
{
	/// <summary>
	/// Distance a wall moves per trigger-stay callback.
	/// </summary>
	private const float MOVE_SPEED = 0.25f;

	// 檢測範圍的四個盒子
	private GameObject[] mCheckBoxs;

    public ModelCollider modelCollider;

	/// <summary>
	/// Uses world positions, so the range is measured from the world origin: walls at z=1.5, x=0.8,
	/// z=-1.2 and x=-0.5 give 1.5.
	/// </summary>
	public float GetRange()
	{
		float range = 0.0f;
		if(mCheckBoxs == null) return range;

		foreach(GameObject gameObj in mCheckBoxs)
		{
			Vector3 pos = gameObj.transform.position;
			range = Mathf.Max(range, Mathf.Abs(pos.x));
			range = Mathf.Max(range, Mathf.Abs(pos.z));
		}

		return range;
	}

	public void Reset()
	{
		if(mCheckBoxs == null) return;

		foreach(GameObject gameObj in mCheckBoxs)
		{
			gameObj.renderer.enabled = false;
			gameObj.transform.position = Vector3.zero;
		}
	}

	void Start()
	{
		// 增加四個會互相推動的盒子
		mCheckBoxs = new GameObject[4];
		// Wall 0 moves +z, 1 moves +x, 2 moves -z and 3 moves -x. The Player tag matches the
		// prepared meshes, and CheckCube skips other walls by component, not by tag.
		for(int i = 0; i < mCheckBoxs.Length; i++)
		{
			mCheckBoxs[i] = GameObject.CreatePrimitive(PrimitiveType.Cube);

			CheckCube checkCube = mCheckBoxs[i].AddComponent<CheckCube>();
			if(i == 0)
			{
				checkCube.direction = new Vector3(0, 0, MOVE_SPEED);
			}
			else if(i == 1)
			{
				checkCube.direction = new Vector3(MOVE_SPEED, 0, 0);
			}
			else if(i == 2)
			{
				checkCube.direction = new Vector3(0, 0, -MOVE_SPEED);
			}
			else if(i == 3)
			{
				checkCube.direction = new Vector3(-MOVE_SPEED, 0, 0);
			}
			mCheckBoxs[i].name = i.ToString();
			mCheckBoxs[i].transform.parent = transform;
			mCheckBoxs[i].tag = "Player";
		}

		// Each wall is 0.1 thick along its direction of travel and 25 units across, so it sweeps
		// the whole model.
		mCheckBoxs[0].transform.localScale = new Vector3(25, 25, 0.1f);
		mCheckBoxs[1].transform.localScale = new Vector3(0.1f, 25, 25);
		mCheckBoxs[2].transform.localScale = new Vector3(25, 25, 0.1f);
		mCheckBoxs[3].transform.localScale = new Vector3(0.1f, 25, 25);

		Reset();
	}

    /// <summary>
    /// Prepares every mesh under this object to push the walls: Default layer, Player tag, a fresh
    /// BoxCollider in place of any existing collider, and a kinematic Rigidbody.
    /// </summary>
    private void InitCollider()
	{
		MeshFilter[] meshList = GetComponentsInChildren<MeshFilter>();
		foreach(MeshFilter mesh in meshList)
		{
			// 把角色mesh的layer改成default，由setup層來控制是否可以推動角色
			mesh.gameObject.layer = LayerMask.NameToLayer("Default");
			mesh.gameObject.tag = "Player";

			if(mesh.transform.collider != null)
			{
				Object.Destroy(mesh.transform.collider);
			}
			mesh.gameObject.AddComponent<BoxCollider>();

			if(mesh.rigidbody == null)
			{
				mesh.gameObject.AddComponent<Rigidbody>();
			}
			mesh.rigidbody.isKinematic = true;
		}

		SkinnedMeshRenderer[] skinnedMeshList = GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach(SkinnedMeshRenderer skinnedMesh in skinnedMeshList)
		{
			skinnedMesh.gameObject.layer = LayerMask.NameToLayer("Default");
			skinnedMesh.gameObject.tag = "Player";

			if(skinnedMesh.transform.collider != null)
			{
				Object.Destroy(skinnedMesh.transform.collider);
			}
			skinnedMesh.gameObject.AddComponent<BoxCollider>();

			if(skinnedMesh.rigidbody == null)
			{
				skinnedMesh.gameObject.AddComponent<Rigidbody>();
			}
			skinnedMesh.rigidbody.isKinematic = true;
		}
	}

    void OnDestroy()
    {
        if(mCheckBoxs != null)
        {
		    foreach(GameObject gameObj in mCheckBoxs)
		    {
			    if(gameObj != null)
			    {
				    // Destroy is only used in play mode; outside it DestroyImmediate removes the
				    // walls at once.
				    if(Application.isPlaying)
				    {
					    Object.Destroy(gameObj);
				    }
				    else
				    {
					    Object.DestroyImmediate(gameObj);
				    }
			    }
		    }
        }
    }
}
