/*
 * Tracks which body parts of other roles are inside this object's trigger collider, filtered by a
 * list of target tags. OnTriggerEnter and OnTriggerExit keep mTargets, a map from hit-collider
 * parts to their role controllers, up to date and raise the body and target events. GetTarget and
 * GetAllTarget read that map and drop destroyed parts from it. AddAttackFirstColliders builds
 * extra child objects that carry AttackCollider components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoleTriggerController : MonoBehaviour {
    // 當有身體進入觸發時所引發的事件
    public event Action<MonoGameActor, RolePartRegister> bodyEnter;
    // 當身體離開觸發時的事件
    public event Action<MonoGameActor, RolePartRegister> bodyExit;
    // 當有目標進入觸發時所引發的事件
    public event Action<MonoGameActor, RolePartRegister> targetEnter;
    // 當目標離開觸發時所引發的事件
    public event Action<MonoGameActor, RolePartRegister> targetExit;

    /// <summary>
    /// Only parts with isHitCollider are stored, and a part is added once no matter how many times
    /// it enters.
    /// </summary>
    private Dictionary<RolePartRegister, MonoGameActor> mTargets = new Dictionary<RolePartRegister, MonoGameActor>();
    private List<string> mTargetTags = new List<string>();

    // 目前在攻擊範圍內的目標數量
    public int targetCount { get { return mTargets.Count; } }

    public List<string> targetTags
    {
        get { return mTargetTags; }
    }

    // 清空攻擊目標的Tag
    public void ClearTargetTag()
    {
        mTargetTags.Clear();
    }

    // 增加一個新的攻擊目標
    public void AddTargetTag(string iTag)
    {
        // Null or empty tags are skipped; duplicate tags are kept.
        if (!string.IsNullOrEmpty(iTag))
            mTargetTags.Add(iTag);
    }

    public void Start()
    {
        // Trigger messages need a collider, so without one on this object no targets get recorded
        // through it.
        if (collider == null)
        {
            Debug.LogWarning("沒有找到有效的Collider可以進行攻擊目標判定");
        }
    }

    private void OnTriggerEnter(Collider iCollider)
    {
        // Unity sends trigger messages to disabled components too, so the enabled flag is checked
        // by hand.
        if (!enabled)
            return;
        // 排除自己的乾擾
        if (iCollider.transform.root == gameObject.transform.root)
            return;
        // With no target tags configured, every collider fails this test and nothing is tracked.
        if (!IsAttackTarget(iCollider.transform.tag))
            return;
        // 判斷碰撞到的對象身上是否有身體部位
        RolePartRegister _PartRegister = iCollider.gameObject.GetComponent<RolePartRegister>();
        // 無相關身體部位
        if (_PartRegister == null)
            return;
        // 沒有角色控制器
        RoleController _RoleController = _PartRegister.roleController;
        if (_RoleController == null || iCollider.gameObject == gameObject)
            return;
        // 通知身體進入範圍
        InvokeEvent(bodyEnter, _RoleController, _PartRegister);

        // bodyEnter has already fired for this part; targetEnter fires only the first time a
        // hit-collider part is stored.
        if (_PartRegister.isHitCollider)
        {
            // 目標是可攻擊的對象嗎，如果非同陣營的，這個身體部位可存在於目標列表中
            if (!mTargets.ContainsKey(_PartRegister))
            {
                mTargets.Add(_PartRegister, _RoleController);
                InvokeEvent(targetEnter, _RoleController, _PartRegister);
            }
        }
    }

    /// <summary>
    /// Matching is by substring of each configured tag. With tags ["EnemyBoss"], a collider tagged
    /// "Enemy" or "Boss" passes, while one tagged "Player" does not.
    /// </summary>
    private bool IsAttackTarget(string iTag)
    {
        foreach (string _Tag in mTargetTags)
        {
            if (_Tag.Contains(iTag))
            {
                return true;
            }
        }
        return false;
    }

    private void OnTriggerExit(Collider iCollider)
    {
        if (!enabled)
            return;
        // Unlike entry, exit applies no root or tag filter, so bodyExit fires for any leaving
        // part, even when its roleController is null.
        RolePartRegister _PartRegister = iCollider.gameObject.GetComponent<RolePartRegister>();
        if (_PartRegister != null)
        {
            RoleController _RoleController = _PartRegister.roleController;
            InvokeEvent(bodyExit, _RoleController, _PartRegister);
            if (_PartRegister.isHitCollider && _RoleController != null)
            {
                if (mTargets.ContainsKey(_PartRegister))
                {
                    mTargets.Remove(_PartRegister);
                    InvokeEvent(targetExit, _RoleController, _PartRegister);
                }
            }
        }
    }

    // 取得一個指定的可攻擊對象資訊
    public KeyValuePair<RolePartRegister, MonoGameActor> GetTarget()
    {
        // 清空null的對象
        List<KeyValuePair<RolePartRegister, MonoGameActor>> _RemoveObjList = null;
        KeyValuePair<RolePartRegister, MonoGameActor> _Target = new KeyValuePair<RolePartRegister, MonoGameActor>(null, null);
        // Null keys are collected and removed after the loop, because removing entries while
        // enumerating a Dictionary throws.
        foreach (KeyValuePair<RolePartRegister, MonoGameActor> _kvp in mTargets)
        {
            if (_kvp.Key == null)
            {
                // 收集移除的目標
                if (_RemoveObjList == null)
                    _RemoveObjList = new List<KeyValuePair<RolePartRegister, MonoGameActor>>();
                _RemoveObjList.Add(_kvp);
            }
            else
            {
                // 取得目標
                _Target = _kvp;
                // Because the loop stops at the first live entry, destroyed parts enumerated after
                // it stay until a later call; which entry comes first follows dictionary order.
                break;
            }
        }

        // 移除被清除的目標
        if (_RemoveObjList != null)
        {
            foreach (KeyValuePair<RolePartRegister, MonoGameActor> _kvp in _RemoveObjList)
            {
                mTargets.Remove(_kvp.Key);
            }
        }
        // With no live target, the returned pair has a null key and a null value.
        return _Target;
    }

    // 取得所有有效的攻擊目標，空目標列表會回傳空陣列
    public KeyValuePair<RolePartRegister, MonoGameActor>[] GetAllTarget()
    {
        // 清空null的對象
        List<KeyValuePair<RolePartRegister, MonoGameActor>> _RemoveObjList = null;
        List<KeyValuePair<RolePartRegister, MonoGameActor>> _TargetList = new List<KeyValuePair<RolePartRegister, MonoGameActor>>();
        foreach (KeyValuePair<RolePartRegister, MonoGameActor> _kvp in mTargets)
        {
            if (_kvp.Key == null)
            {
                // 收集移除的目標
                if (_RemoveObjList == null)
                    _RemoveObjList = new List<KeyValuePair<RolePartRegister, MonoGameActor>>();
                _RemoveObjList.Add(_kvp);
            }
            else
            {
                // 取得目標
                _TargetList.Add(_kvp);
            }
        }

        // 移除被清除的目標
        if (_RemoveObjList != null)
        {
            foreach (KeyValuePair<RolePartRegister, MonoGameActor> _kvp in _RemoveObjList)
            {
                mTargets.Remove(_kvp.Key);
            }
        }
        return _TargetList.ToArray();
    }

    // 取得這會攻擊角色上的被攻擊部位
    public List<RolePartRegister> GetPartData(MonoGameActor iRoleController)
    {
        // Unlike the getters above, this does no cleanup, so destroyed parts of the actor can
        // appear in the list.
        List<RolePartRegister> _PartList = new List<RolePartRegister>();
        foreach (KeyValuePair<RolePartRegister, MonoGameActor> _kvp in mTargets)
        {
            if (_kvp.Value == iRoleController)
            {
                _PartList.Add(_kvp.Key);
            }
        }
        return _PartList;
    }

    // 得知指定的目標是否落在觸發範圍中
    public bool InRange(RolePartRegister iTarget)
    {
        return (iTarget != null && mTargets.ContainsKey(iTarget));
    }

    private void InvokeEvent<T, U>(Action<T, U> iEvent, T iData, U iData2)
    {
        // An event with no subscribers is null, hence the check.
        if (iEvent != null)
        {
            iEvent(iData, iData2);
        }
    }

    public void AddAttackFirstColliders(List<ModelCollider> _AttackFirstColliders)
    {
        if (_AttackFirstColliders == null)
            return;
        foreach(ModelCollider modelCollider in _AttackFirstColliders)
        {
            // Each emitter is named after its collider type, so several emitters of one type share
            // a name.
            GameObject emitter = new GameObject(modelCollider.colliderType.ToString());
            emitter.transform.rotation = transform.rotation * Quaternion.AngleAxis(modelCollider.startAngle, Vector3.up);
            // The rotation is set before parenting from the role's own, so it ends up startAngle
            // relative to the role, as the offset below is applied as a local position.
            emitter.transform.parent = transform;
            Vector3 emitPos = Vector3.zero;
            // Any type other than Box is cast to SectorModelCollider; if the object is not one,
            // the cast yields null and reading offset throws.
            if (modelCollider.colliderType == eModelColliderType.Box)
                emitPos = (modelCollider as BoxModelCollider).offset;
            else
                emitPos = (modelCollider as SectorModelCollider).offset;
            emitter.transform.localPosition = emitPos;
            AttackCollider c = emitter.AddComponent<AttackCollider>();
            c.SetColliderData(modelCollider);
        }
    }
}
