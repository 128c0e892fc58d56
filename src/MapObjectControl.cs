/*
 * Breakable map object. Start hides mapSign's effect object, loads a death effect asynchronously
 * and registers with the battle manager. Server-type objects break only when the inherited isDeath
 * turns true, which Update polls. Other objects break on contact with an Emitter-tagged attack
 * checker or with an Enemy role allowed through. DestroyObject runs once: it removes the map mark,
 * shows the effects, plays the sound and destroys this object.
 */
using UnityEngine;

public class MapObjectControl : MonoGameActor
{
	public int ID
	{
		// The ID is -1 when no mapSign is set.
		get{ return (mapSign == null ? -1 : mapSign.ID); }
	}

	public bool isServerBroken
	{
		get
		{
			if(mapSign == null)
			{
				Debug.LogError("MapObjectControl.isServerBroken() mapSign is null!!!");
				return false;
			}
			return mapSign.MapSignType == eMapSignType.ENTITY_SERVER;
		}
	}

	public void SetGameBrokenData(GameBroken iGameBroken)
	{
		gameActor = iGameBroken;
		gameObject.tag = "BrokenEnemy";
		gameObject.layer = LayerMask.NameToLayer("NPC");
	}

	/// <summary>
	/// DestroyObject sets this to 1 so that later calls return at once.
	/// </summary>
	private int mIsDeath = 0;
	public MapSign mapSign;
	private GameObject mDeathEffect = null;
	private int sound
	{get{ return mapSign == null ? 0 : mapSign.SoundID; }}

	private void Start()
	{
		if(mapSign != null && mapSign.EffectGO != null)
		{
			mapSign.EffectGO.SetActive(false);
			AssetManager.ObjectCallback back = delegate(int id, UnityEngine.Object effect, object data) 
			{
				if(effect == null)
				{
					return;
				}
				UnityEngine.Object go = UnityEngine.Object.Instantiate(effect);
				if(go is GameObject)
				{
					// Loaded asynchronously, so mDeathEffect stays null until the callback runs;
					// breaking before that shows no death effect.
					mDeathEffect = go as GameObject;
					mDeathEffect.SetActive(false);
				}
				else
				{
					Destroy(go);
				}
			};
			Singleton<AssetManager>.Instance.LoadObject(mapSign.EffectID, back, null);
		}
		if (GameWorld.GlobalBattleManager != null)
		{
			GameWorld.GlobalBattleManager.RegistMapObject(this);
		}
		isInitFinish = true;
	}

	private void Update()
	{
		if(isServerBroken)
		{
			if (isDeath)
			{
				DestroyObject(null);
			}
			return;
		}
		else
		{
			return;
		}
	}

	private void OnTriggerEnter(Collider iCollider)
	{
		// Server-type objects ignore contact, because the server decides when they break.
		if (isServerBroken)
		{
			return;
		}

		if (iCollider.CompareTag("Emitter"))
		{
			DestroyObject(iCollider);
			return;
		}

		if (iCollider.CompareTag("Enemy"))
		{

			RoleController role = iCollider.transform.root.GetComponent<RoleController>();
			if (role == null)
			{
				Debug.LogError("MapObjectControl.OnTriggerEnter() ERROR,  破坏者是Enemy tag, 不应该没有 RoleController !!!!" + ",id=" + ID + ",iCollider == " + iCollider.transform.root);
				return;
			}
			GameActor actor = role.gameActor;
			if (actor == null)
			{
				Debug.LogError("MapObjectControl.OnTriggerEnter() ERROR,  actor is null, id = " + ID);
				return;
			}
			e_type_mapBroken blockType = e_type_mapBroken.Class_A;
			if (mapSign.MapSignType == eMapSignType.ENTITY_SERVER)
			{
				blockType = e_type_mapBroken.Class_B;
			}
			// The actor decides whether its role may break this block type; if not, the object
			// stays.
			if (!actor.IsBrokenCanPass(blockType))
			{
				Debug.LogWarning("actor can't broken this broken !!, actor = " + actor.RoleType + ",brokenObjID=" + ID);
				return;
			}

			DestroyObject(iCollider);
		}
	}

	private void DestroyObject(Collider iCollider)
	{
		// Without an effect object the break never happens and mIsDeath stays 0, so later calls
		// try again.
		if(mapSign.EffectGO == null)
		{
			return;
		}
		if(mIsDeath > 0)
		{
			return;
		}

		DeleteObjectMapMark();
		
		mIsDeath = 1;

		// A collider hit places the effect at the point on its bounds nearest this object; a
		// server break uses this object's own position.
		Vector3 findPos = iCollider == null ? transform.position : iCollider.ClosestPointOnBounds(transform.position);
		// The effect is missing when its load has not finished or returned nothing.
		if(mDeathEffect != null)
		{
			mDeathEffect.transform.position = findPos;
			VFXData vData = mDeathEffect.GetComponent<VFXData>();
			if(vData != null)
			{
				vData.AutoDestroy();
			}
			mDeathEffect.SetActive(true);
		}
		mapSign.EffectGO.SetActive(true);
		// Only a particle effect is detached. It then outlives Destroy(gameObject) below, and
		// AutoDestroy fades it out after 5 seconds.
		if(mapSign.EffectGO.particleSystem != null)
		{
			mapSign.EffectGO.transform.parent = null;
			AutoDestroy auto = mapSign.EffectGO.AddComponent<AutoDestroy>();
			auto.fadout = true;
			auto.delayTime = 5F;
			mapSign.EffectGO.particleSystem.Play(true);
		}
		// The sound loads asynchronously, and the callback uses only SoundManager, so it can play
		// after this object is gone.
		AssetManager.ObjectCallback back = delegate(int id, UnityEngine.Object audioClip, object data) 
		{
			if(audioClip is AudioClip)
			{
				SoundManager.Instance.PlaySE(audioClip as AudioClip, 1, null);
			}
		};
		Singleton<AssetManager>.Instance.LoadObject(sound, back, null);
		// 暂时 destroy, 先让它消失不见. 
		Destroy (gameObject);
	}

	void DeleteObjectMapMark()
	{
		Battle curBattle = GameWorld.GlobalBattle;
		if(curBattle == null)
		{
			return;
		}
		GameMapObjects gmObjs = curBattle.MapObjectsHandler;
		if(gmObjs == null)
		{
			return;
		}
		gmObjs.DeleteBrokenMapMark(ID, gameActor);
	}
}
