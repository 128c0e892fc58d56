/*
 * Builds a scrolling list of item icons from a hidden template. AddItem clones the template under
 * the template's parent once per item and shows each item through the clone's UIItemBagIconHandler
 * in name-and-amount state. It then resets the scroll view at the end of the frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIBattleScrollHandler : UIHandler {
	public GameObject contentTemplate;
	public UIScrollView uiScrollView;

	List<GameObject> mItemObjectList = new List<GameObject>();

	public override void CheckUIObject ()
	{

	}

	public void Awake() {
		// Without a template the component disables itself; the template is hidden so it never
		// appears as a list entry.
		if ( contentTemplate == null ) {
			Debug.LogError( "沒有設定樣板(GameObject)，可能會無法產生新的GameObject" );
			enabled = false;
			return;
		}
		contentTemplate.SetActive(false);
	}

	public void AddItem( ActorItem[] iItems ) 
	{
		foreach ( var item in iItems ) {
			var icon = CreateNewItem();
			if ( icon != null ) {
				icon.Display(item);
			}
		}
		StartCoroutine (UIScrollViewResetPosition());
	}

	IEnumerator UIScrollViewResetPosition()
	{
		// ResetPosition waits until the end of the frame in which the clones were added.
		yield return new WaitForEndOfFrame();
		if ( uiScrollView != null )
		{
			uiScrollView.ResetPosition();
		}
	}

	UIItemBagIconHandler CreateNewItem()
	{
		var newObject = NGUITools.AddChild( contentTemplate.transform.parent.gameObject, contentTemplate );

		var widget = newObject.GetComponent<UIWidget>();
		// A clone without a UIWidget is destroyed and that item is skipped.
		if ( widget == null ) {
			Debug.LogError( "Scroll的context不能沒有UIWidget" );
			Destroy( newObject );
			return null;
		}

		newObject.SetActive(true);
		mItemObjectList.Add( newObject );

		var result = newObject.GetComponent<UIItemBagIconHandler>();
		if( result == null )
		{
			Debug.LogError("UIBattleScrollHandler的Item中找不到UIItemBagIconHandler ");
			return null;
		}

		result.State = UIItemBagIconHandler.eState.NameAndAmount;

		return result;
	}
}
