/*
 * Gathers the RolePartRegister components under this object at Awake, groups them by partGroupID,
 * and lets callers assign a shared GameNpcPart per group, set tags and layers, and look parts up.
 * Rigidbodies start disabled. Each frame, Update checks every part's actor and enables that part's
 * rigidbodies once the actor reports death.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RolePartsController : MonoBehaviour {
   /// <summary>
   /// Keyed by partGroupID; each list holds parts in the order GetComponentsInChildren returned
   /// them.
   /// </summary>
   private Dictionary<int, List<RolePartRegister> > mParts = new Dictionary<int, List<RolePartRegister>>();

	private void Awake(){
		// Only the active children found here are registered, because mParts is filled nowhere
		// else.
		RolePartRegister[] findObjs = GetComponentsInChildren<RolePartRegister>();
		foreach( RolePartRegister findObj in findObjs){
            if (!mParts.ContainsKey(findObj.partGroupID))
            {
                mParts.Add(findObj.partGroupID, new List<RolePartRegister>());
            }
            Debug.LogWarning(name+" ADD Part : >> "+findObj.name+"["+findObj.partID+"]");
            mParts[findObj.partGroupID].Add(findObj);
            // Rigidbodies stay off while the actor lives and are switched on by UpdateDestroyState
            // after death.
            findObj.DisableAllRigidbody();
        }
	}

	private void Update(){
		//  死亡狀態的轉換
		ActionAllParts(UpdateDestroyState);
	}

	// 判斷死亡轉換狀態
	private void UpdateDestroyState(RolePartRegister iPart){
		// Unity's overloaded == makes destroyed parts compare equal to null, so they are skipped
		// here and in the tag and layer lambdas.
		if( iPart == null){
			return;
		}
			 
		GameNpcPart _DecideData = iPart.partGameActor;
		if( _DecideData == null){
			return;
		}
		// 啟用所有剛體
		if( _DecideData.IsDie() )
		{
			_DecideData = null;
			iPart.EnableAllRigidbody();
		}
	}

    // 給予所有零件一個Tag
    public void SetPartTag(string iTagName)
    {
        Action<RolePartRegister> _SetTagAction = (RolePartRegister iPart) => { if (iPart != null) iPart.tag = iTagName; };
        ActionAllParts(_SetTagAction);
    }

    // 給予所有零件一個Layer
    public void SetPartLayer(int iLayer)
    {
        Action<RolePartRegister> _SetLayerAction = (RolePartRegister iPart) => { if (iPart != null) iPart.gameObject.layer = iLayer; };
        ActionAllParts(_SetLayerAction);
    }

    // 設定一個host
    public void SetPartData(int iPartGroup, GameNpcPart iGameActor)
    {
        if (!mParts.ContainsKey(iPartGroup))
        {
            return;
        }
        if (iGameActor == null)
        {
            Debug.LogWarning("the GameActor is null, partGroup is " + iPartGroup);
            return;
        }

        if (iGameActor is GameNpcPart)
        {
            // Every part in the group gets the same actor, so all of them switch to physics
            // together when that actor dies.
            List<RolePartRegister> _RegistersList = mParts[iPartGroup];
            foreach (RolePartRegister _DecideData in _RegistersList)
            {
                _DecideData.partGameActor = iGameActor;
            }
        }
        else
        {
            Debug.LogWarning("the GameActor not is GameNpc type: " + iGameActor.ToString());
        }
    }

    private void ActionAllParts(Action<RolePartRegister> iAction)
	{
		foreach (KeyValuePair<int, List<RolePartRegister> > _kvp in mParts) 
		{
			foreach (RolePartRegister _DecideData in _kvp.Value) 
			{
                iAction?.Invoke(_DecideData);
			}
		}
	}

    /// <summary>
    /// Searches all groups and returns the first part bound to the actor. Group order follows the
    /// dictionary, so when several parts match, the code does not fix which one is returned.
    /// </summary>
    public GameObject GetPartGameObject(GameNpcPart iGameActor)
    {
        foreach (KeyValuePair<int, List<RolePartRegister>> _kvp in mParts)
        {
            foreach (RolePartRegister _DecideData in _kvp.Value)
            {
                if (_DecideData == null)
                    continue;
                if (_DecideData.partGameActor == iGameActor)
                {
                    return _DecideData.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a copy, so changing the array does not alter the registry; returns null if the group
    /// is unknown.
    /// </summary>
    public RolePartRegister[] GetPartRegisters(int iPartGroupID)
    {
        foreach (KeyValuePair<int, List<RolePartRegister>> _kvp in mParts)
        {
            if (_kvp.Key == iPartGroupID)
            {
                return _kvp.Value.ToArray();
            }
        }
        return null;
    }

    /// <summary>
    /// partID uniqueness is not checked, so with duplicates the first one met is returned; returns
    /// null when none match.
    /// </summary>
    public RolePartRegister GetPartRegister(int iPartID)
    {
        foreach (KeyValuePair<int, List<RolePartRegister>> _kvp in mParts)
        {
            foreach (RolePartRegister _DecideData in _kvp.Value)
            {
                if (_DecideData == null)
                    continue;
                if (_DecideData.partID == iPartID)
                {
                    return _DecideData;
                }
            }
        }
        return null;
    }

    public void OnTriggerEnter(Collider other)
    {

    }

    public void OnTriggerExit(Collider other)
    {

    }
}
