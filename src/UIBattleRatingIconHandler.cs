/*
 * Shows one rank icon for a raid rating. Awake builds an index list of five icons from rank D up
 * to S and hides all eight icons. SetRating activates the icon at the rating's integer value and
 * leaves the others as they are, so DisableAll is needed before showing a different rating.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class UIBattleRatingIconHandler : UIHandler {
	public GameObject		RatingA;
	public GameObject		RatingB;
	public GameObject		RatingC;
	public GameObject		RatingD;
	public GameObject		RatingE;
	public GameObject		RatingS;
	public GameObject       Rating2S;
    public GameObject       Rating3S;

	List<GameObject> mRatingIcons = new List<GameObject>();
	//---------------------------------------------
	public override void CheckUIObject()
	{
	
	}
	//--------------------------------------------------
	void Awake() 
	{
		// The index equals the rating's integer value: 0 is D, 1 C, 2 B, 3 A, 4 S; values of 5 and
		// above are logged and ignored.
		mRatingIcons.Add( RatingD );
		mRatingIcons.Add( RatingC );
		mRatingIcons.Add( RatingB );
		mRatingIcons.Add( RatingA );
		mRatingIcons.Add( RatingS );
		DisableAll();
	}
	//--------------------------------------------------
	public void SetRating( e_type_RaidRating iRating ) {
		int _Rating = (int)iRating;

		if( mRatingIcons.Count <= _Rating ) {
			Debug.LogError("不支援這個等級的顯示 _Rating = "+_Rating);
			return;
		}

		mRatingIcons[_Rating].SetActive(true);
    }

	public void DisableAll(){
		Action<GameObject> anAction = (GameObject _Go) =>{
			if( _Go != null )
				_Go.SetActive(false);
		};

		anAction(RatingA);
		anAction(RatingB);
		anAction(RatingC);
		anAction(RatingD);
		anAction(RatingE);
		anAction(RatingS);
		anAction(Rating2S);
		anAction(Rating3S);
	}
}
