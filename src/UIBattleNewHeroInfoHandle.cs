/*
 * Holds one hero info panel: Display writes the hero's name into labName and shows the panel root,
 * and Disable hides it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UIBattleNewHeroInfoHandle {
	public GameObject		go;
	public UILabel			labName;
	public UILabel			labDesc;

	//--------------------------------------------------

	public void Disable() {
		go.SetActive(false);
	}

	public void Display(GameHero iHero) {
		Utility.setUILabelText(labName, iHero.GetName(), false);
        go.SetActive(true);
	}
}
