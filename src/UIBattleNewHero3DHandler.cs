using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts up to goHero.Count new heroes on the 3D stage objects and plays the reveal animation.
/// </summary>
public class UIBattleNewHero3DHandler : UIHandler {
	public UIAnimationGroup anim;
	public List<GameObject>	goHero;

	public System.Action	onAnimFinish;

	//--------------------------------------------------

	public void DisplayHero(List<GameHero> iHeros, System.Action iOnFinish) {
		Dictionary<int, GameObject> dicGO = new Dictionary<int, GameObject>();

		for (int tI = 0; tI < iHeros.Count && tI < goHero.Count; ++tI) {
			// Keyed by asset id: of two heroes with one model asset, only the later one's stage object loads it.
			dicGO[Singleton<RoleVisualManager>.Instance.Get(iHeros[tI].GetModelID()).highAssetID] = goHero[tI];
		}

		System.Action<Dictionary<int, GameObject>> tAct = (_iDict) => 
		{
			// The finish callback runs once the objects are loaded, before the animation plays.
			if (iOnFinish != null) iOnFinish();

			anim.onFinish += delegate() {
				foreach(KeyValuePair<int, GameObject> tPair in _iDict) {
					HeroDisplayAnimationCtrl tCtrl = tPair.Value.AddComponent<HeroDisplayAnimationCtrl>();
					tCtrl.RandomPlayAnimation();
					tCtrl.enabled = false;
				}

				// Called once the animation has finished, also when there is no hero to display.
				if(onAnimFinish != null) onAnimFinish();
			};

			anim.PlayForward();
		};

		UpdateGameObjects(dicGO, tAct);
	}
}
