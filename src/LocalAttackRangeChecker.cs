/*
 * Runs one attack hit test. CreateAttackChecker spawns a trigger collider shaped by the skill's
 * ModelCollider around the attacking role, and RoleTriggerController on it gathers targets. Start
 * destroys the object a frame later, and OnDestroy reports the hits. NPC attackers send every
 * target, filtered by sector angle, to the server battle manager; player attackers send one target
 * and its living parts as a battle event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(RoleTriggerController))]
public class LocalAttackRangeChecker : MonoBehaviour
{
	public ModelCollider modelCollider;
	public GameActor attacker;
	public ActorSkill useSkill;
	public int comboIndex;
	public ComboEventBase comboEvent;
	public RoleController attackRole;

	List<GameActor> targetList = new List<GameActor>();

	public static void CreateAttackChecker(int iSelfLayer, RoleController iAttackRole, ModelCollider iModelCollider, GameActor iAttacker, ActorSkill iUseSkill, int iComboIndex, ComboEventBase iComboEvent, List<string> iAttackTags)
	{
		GameObject obj = new GameObject(typeof(LocalAttackRangeChecker).Name);
		obj.layer = iSelfLayer;
		// The Emitter tag lets MapObjectControl recognise this checker in its trigger handler.
		obj.tag = "Emitter";
		LocalAttackRangeChecker checker = obj.AddComponent<LocalAttackRangeChecker>();
		checker.modelCollider = iModelCollider;
		checker.attacker = iAttacker;
		checker.useSkill = iUseSkill;
		checker.comboIndex = iComboIndex;
		checker.comboEvent = iComboEvent;
		checker.attackRole = iAttackRole;

		RoleTriggerController trigger = obj.GetComponent<RoleTriggerController>();
		if(trigger != null && iAttackTags != null)
		{
			foreach(string tag in iAttackTags)
			{
				trigger.AddTargetTag(tag);
			}
		}

		Vector3 offset = Vector3.zero;
		if(iModelCollider.colliderType == eModelColliderType.Box)
		{
			BoxModelCollider box = iModelCollider as BoxModelCollider;
			BoxCollider col = obj.AddComponent<BoxCollider>();
			col.isTrigger = true;
			// The collider's x and y become ground-plane x and z; the fixed height of 100 makes
			// the box reach far above and below.
			offset = new Vector3(box.x ,0 , box.y);
			col.size = new Vector3(box.w, 100, box.h);
		}
		else if(iModelCollider.colliderType == eModelColliderType.Sector)
		{
			SectorModelCollider sector = iModelCollider as SectorModelCollider;
			SphereCollider col = obj.AddComponent<SphereCollider>();
			col.isTrigger = true;
			offset = new Vector3(sector.x ,0 , sector.y);
			// The sphere gives only range; the sector angle is applied later in SendEnemyAttack,
			// and only for NPC attackers.
			col.radius = sector.radius;
		}
		
		// 設定owner的位置
		Vector3 ownerPos = iAttackRole.transform.position;
		// Only the role's yaw turns the offset. Example: offset (0,0,2) with yaw 90 becomes
		// (2,0,0).
		Vector3 newOffset = Quaternion.AngleAxis(iAttackRole.transform.rotation.eulerAngles.y, Vector3.up) * offset;
		obj.transform.position = ownerPos + newOffset;
		obj.transform.rotation = iAttackRole.transform.rotation;
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		// This one frame is the window in which the trigger can collect targets before the hits
		// are reported.
		yield return null;
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		if(attackRole is NPCController)
		{
			SendEnemyAttack();
		}
		else if(attackRole is PlayerController)
		{
			SendAttack();
		}
		else
		{
			Debug.LogError("無法辨識的傷害");
		}
	}

	private void SendEnemyAttack()
	{
		RoleTriggerController trigger = GetComponent<RoleTriggerController>();
		KeyValuePair<RolePartRegister, MonoGameActor>[] targs = trigger.GetAllTarget();
		List<GameActor> targetActors = new List<GameActor>();
		foreach(KeyValuePair<RolePartRegister, MonoGameActor> r in targs)
		{
			if(r.Key == null)
			{
				continue;
			}
			if(modelCollider.colliderType == eModelColliderType.Sector)
			{
				SectorModelCollider sec = modelCollider as SectorModelCollider;
				// The sector's centre line is forward turned by startAngle plus half the angle,
				// and a target more than half the angle from it is dropped. Example: startAngle
				// -45 and angle 90 centre on forward and keep targets within 45 degrees.
				Vector3 boundary = Quaternion.AngleAxis(sec.startAngle + sec.angle * 0.5f, Vector3.up) * transform.forward;
				Vector3 checkDirect = (r.Value.transform.position - transform.position).normalized;
				float checkAngle = Vector3.Angle(boundary, checkDirect);
				if(checkAngle > sec.angle * 0.5f)
				{
					continue;
				}
			}
			targetActors.Add(r.Value.gameActor);
		}
		Singleton<ServerBattleManager>.Instance.DoMonsterAttack(attacker, targetActors, useSkill, comboIndex, comboEvent);
	}

	void SendAttack()
	{
		RoleTriggerController trigger = GetComponent<RoleTriggerController>();
		// Players report only this one target.
		MonoGameActor targetActor = trigger.GetTarget().Value;
		GameActor enemy = targetActor == null ? null : targetActor.gameActor;
		AttackSendData attackData = null;

		if(useSkill == null)
		{
			Debug.LogWarning("收到一個攻擊，但是卻沒有設定SkillData，這是不合法的。");
			return;
		}

		attackData = AttackSendData.CreateAttackSendData(ComboEventType.attackEvent, useSkill, comboIndex, attacker, attackRole.transform.position);
		// 設定實際上扣除怪物血條的部份
		if (enemy != null)
		{
			List<RolePartRegister> parts = trigger.GetPartData(targetActor);
			List<GameNpcPart> npcparts = new List<GameNpcPart>();
			// Parts are attached only when the trigger returned a part list, and dead or missing
			// parts are skipped. With no enemy the event is still sent, carrying no target.
			if(parts != null)
			{
				foreach(var p in parts)
				{
					GameNpcPart part = p.partGameActor;
					if(part == null)
						continue;
					if(part.IsDie())
						continue;
					npcparts.Add(part);
				}
				if(attackData != null)
					attackData.AddEventAttackData(enemy, npcparts);
			}
			
		}
		//發送封包給Server
		CClientSendMessage.SendBattleEvent(attackData);
	}
}
