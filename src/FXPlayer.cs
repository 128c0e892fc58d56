/*
 * Turns comma-separated event parameters into spawned effects. PlayFX parses an asset ID,
 * lifetime, offset and optional flags, then instantiates the effect and places it on this object,
 * on a named child, or in world space around it. LockCamera instantiates a prefab from under
 * VFX_PATH as a child and keeps its Lookat in mLookat, which blocks further locks until
 * UnlockCamera destroys it. isSendAttack reads the attack flag from the same field layout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class FXPlayer : MonoBehaviour
{
	private const string FX_PATH = "Art/Prefar/Particle/";
	private const string VFX_PATH = @"Assets/Ogre/ogre0001/";


	/// <summary>
	/// PlayFX invokes this when the version is 2 or higher and isSendAttack finds the flag true.
	/// </summary>
	public System.Action sendAttack;

	private Lookat mLookat;
	void PlayFX(string iData)
	{
		// The incoming string is only a key; the fields actually parsed are what TweenEventData on
		// this object returns for it, so that component must be present.
		iData = GetComponent<TweenEventData>().GetParameter(iData);
		if (string.IsNullOrEmpty(iData))
		{
			Debug.LogWarning(name + " ==> PlayFX 事件參數不可以是空的");
			return;
		}
		// At least six fields are needed: version, asset ID, lifetime and the x, y, z offset.
		// Field 6 is the local flag and field 7 the child path when local; later fields depend on
		// the version.
		string[] datas = iData.Split(new char[]{','});
		if(datas == null || datas.Length < 6)
		{
			Debug.LogWarning(name + " ==> PlayFX 參數數量不對 " + iData);
			return;
		}
		int versionCode = -1;
	
		// Version 2 and up adds the attack flag, and version 3 and up adds the rotation fields.
		if(!int.TryParse(datas[0], out versionCode))
		{
			Debug.LogWarning(name+ " ==> PlayFX 參數[0]解析錯誤");
			return;
		}

		float time = 0f;
		if(!float.TryParse(datas[2],out time))
		{
			Debug.LogWarning(name+ " ==> PlayFX 參數[2]解析錯誤");
			return;
		}

		int frxID = -1;
		if(!int.TryParse(datas[1], out frxID))
		{
			Debug.LogWarning(name+ " ==> PlayFX 參數[1]解析錯誤");
			return;
		}
		
		UnityEngine.Object res = Singleton<AssetManager>.Instance.LoadAssetFromResourceWithAssetID(frxID);
		if(res == null)
		{
			Debug.LogWarning(name + " ==> PlayFX 素材載入錯誤:" + frxID);
			return;
		}
		float frxPosX = 0f;
		float frxPosY = 0f;
		float frxPosZ = 0f;
		if(!float.TryParse(datas[3], out frxPosX) ||!float.TryParse(datas[4], out frxPosY) ||!float.TryParse(datas[5], out frxPosZ))
		{
			Debug.LogWarning(name + " ==> PlayFX 座標參數錯誤:");
			return;
		}
		Vector3 pos = new Vector3(frxPosX, frxPosY, frxPosZ);
		
		bool local = true;
		// TryParse leaves false on failure, so an unparseable field is reset to true; a missing
		// field also leaves it true, so placement is local unless the field reads false.
		if(datas.Length >= 7 && !bool.TryParse(datas[6], out local))
		{
			local = true;
		}

		List<string> nodes = new List<string>();
		if(datas.Length >= 8)
		{
			string str = datas[7];
			if(str == null)
				nodes = null;
			else
				nodes.AddRange(str.Split(new char[]{'/'}));
		}
		Transform trans = transform;
		GameObject ins = UnityEngine.Object.Instantiate(res) as GameObject;
		// A lifetime of zero or less adds no AutoDestroy, so the effect stays until something else
		// removes it.
		if(time > 0)
		{
			ins.AddComponent<AutoDestroy>().delayTime = time;
		}
		if(local)
		{
			if(nodes == null || nodes.Count == 0)
			{
				ins.transform.parent = transform;
			}
			else
			{
				// Starting at 1 skips the first path segment, which stands for this object itself.
				// Example: "Root/Body/Hand" finds Body under this transform, then Hand under Body.
				for(int i=1 ; i < nodes.Count ; ++i)
				{
					string childName = nodes[i];
					Transform child = trans.Find(childName);
					if(child == null)
					{
						string strPath = string.Empty;
						foreach(string s in nodes)
						{
							strPath += s + "/";
						}
						// A missing node falls back to this transform, as an empty node path does.
						trans = transform;
						Debug.LogWarning("找不到指定的transform:" + strPath);
						break;
					}
					trans = child;
				}
				ins.transform.parent = trans;
			}
		}
	
		// The callback fires before the rotation fields are checked, so it still runs if they
		// later fail to parse.
		if(versionCode >= 2 && isSendAttack(datas) && sendAttack != null)
		{
			sendAttack();
		}

		Vector3 rot = Vector3.zero;
		Vector3 offsetPos = Vector3.zero;
		if(versionCode >= 3)
		{
			// Rotation is three fields after the attack flag: indices 9 to 11 when local (7 is the
			// path, 8 the flag) and 8 to 10 otherwise, hence 12 or 11 fields.
			if(datas.Length < (local ? 12 : 11))
			{
				Debug.LogWarning(name + " ==> PlayFX VersionCode 3 參數錯誤:");
				return;
			}
			float rotX = 0;
			float rotY = 0;
			float rotZ = 0;
			if(local)
			{
				if(!float.TryParse(datas[9], out rotX) || !float.TryParse(datas[10], out rotY) || !float.TryParse(datas[11], out rotZ))
				{
					Debug.LogWarning(name + " ==> PlayFX 旋轉參數錯誤:");
					return;
				}
			}
			else
			{
				if(!float.TryParse(datas[8], out rotX) || !float.TryParse(datas[9], out rotY) || !float.TryParse(datas[10], out rotZ))
				{
					Debug.LogWarning(name + " ==> PlayFX 旋轉參數錯誤:");
					return;
				}
			}
			rot = new Vector3(rotX, rotY, rotZ);
		}

		if(versionCode >= 3)
		{
			if(local)
			{
				// A local instance is already parented, so pos and rot are taken relative to the
				// parent found above.
				ins.transform.localPosition = pos;
				ins.transform.localRotation = Quaternion.Euler(rot);
			}
			else
			{
				// Example: facing +X with offset (0,0,1), the effect lands one unit along +X from
				// trans, and the parsed rot turns it from trans's rotation.
				ins.transform.position = trans.position + trans.rotation * pos;
				ins.transform.rotation = trans.rotation * Quaternion.Euler(rot);
			}
		}
		else
		{
			// Versions below 3 read no rotation and place the effect in trans's rotated frame,
			// whether local or not.
			ins.transform.position = trans.position + trans.rotation * pos;
			ins.transform.rotation = trans.rotation;
		}
	}

	/// <summary>
	/// Only one lock at a time: a held Lookat makes this return at once. The parameter must be a
	/// single prefab name, which is appended to VFX_PATH.
	/// </summary>
	void LockCamera(string iData)
	{
		if(mLookat != null)
		{
			Debug.LogWarning(name + " ==> PlayCamera 攝影機已經被鎖定");
			return;
		}
		if (string.IsNullOrEmpty(iData))
		{
			Debug.LogWarning(name + " ==> PlayCamera 事件參數不可以是空的");
			return;
		}
		string[] datas = iData.Split(new char[]{','});
		if(datas == null || datas.Length != 1)
		{
			Debug.LogWarning(name + " ==> PlayCamera 參數數量不對");
			return;
		}
		string frxName =  VFX_PATH + datas[0];
		
		GameObject res = Resources.Load(frxName, typeof(GameObject)) as GameObject;
		if(res == null)
		{
			Debug.LogWarning(name + " ==> PlayCamera 參數[0]載入錯誤:" + frxName);
			return;
		}

		GameObject ins = UnityEngine.Object.Instantiate(res) as GameObject;
		ins.transform.position = transform.position;
		ins.transform.rotation = transform.rotation;
		ins.transform.parent = transform;

		mLookat = ins.GetComponent<Lookat>();
		// Without a Lookat the instance is destroyed and mLookat stays null, so a later lock can
		// try again.
		if(mLookat == null)
		{
			Debug.LogWarning(name + " ==> PlayCamera 物件必須包含Lookat元件的設定:" + frxName);
			Destroy(ins);
			return;
		}
	}

	void DeleteFX(string iFXName)
	{
		var find = transform.FindChild(iFXName);
		if(find != null)
		{
			Destroy(find.gameObject);
		}
	}

	public void UnlockCamera()
	{
		if(mLookat != null)
		{
			// This destroys the whole instance LockCamera created, and clearing the field lets
			// LockCamera run again.
			Destroy(mLookat.gameObject);
			mLookat = null;
		}
	}

	/// <summary>
	/// Returns the attack flag from the PlayFX fields, or false below version 2, on too few fields
	/// or on an unparseable flag. The flag is at index 8 when local and 7 otherwise; e.g.
	/// "2,10,1,0,0,0,false,true" is not local, so index 7 gives true.
	/// </summary>
	public static bool isSendAttack(string[] iArgs)
	{
		bool result = false;
		if(iArgs == null || iArgs.Length == 0)
		{
			return result;
		}

		int versionCode = -1;
		
		if(!int.TryParse(iArgs[0], out versionCode))
		{
			Debug.LogWarning(" ==> isSendAttack 參數[0]解析錯誤");
			return result;
		}
		if(versionCode >= 2)
		{
			if(iArgs.Length < 7)
			{
				Debug.LogWarning(" ==> isSendAttack 參數[6]解析錯誤");
				return false;
			}
			bool iLocal = true;
			if(!bool.TryParse(iArgs[6], out iLocal))
			{
				iLocal = true;
			}
			if(iLocal)
			{
				if(iArgs.Length < 9)
				{
					Debug.LogWarning(" ==> isSendAttack 參數[8]解析錯誤");
					return false;
				}
				bool.TryParse(iArgs[8], out result);
			}
			else
			{
				if(iArgs.Length < 8)
				{
					Debug.LogWarning(" ==> isSendAttack 參數[7]解析錯誤");
					return false;
				}
				bool.TryParse(iArgs[7], out result);
			}
		}

		return result;
	}
}
