/*
 * Shows newly gained heroes on a 3D stage. On start the close and background colliders are wired
 * to OnClose but disabled, and one batch load requests the stage prefab and the background music.
 * The callback instantiates the stage and passes the non-captain battle heroes to its
 * UIBattleNewHero3DHandler and to the info panels. It also plays the music clip. The 3D handler
 * calls OnLoad3DAssetFinish before its animation, which turns off the main camera. It calls
 * OnAnimFinish when the animation ends, which enables the colliders so the view can be closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleNewHeroHandler : UIHandler {
	public Collider				btnClose;
	public Collider				btnBg;
	public List<UIBattleNewHeroInfoHandle> handleHeroInfo;
    

	//--------------------------------------------------
	protected override bool DoStart() {
		// When the base start reports true, this setup is skipped and true is passed on.
		if (base.DoStart()) return true;

		SetOnClick(btnClose, OnClose, eEventDelegateType.Delegate);
		SetOnClick(btnBg, OnClose, eEventDelegateType.Delegate);

		btnClose.enabled = false;
		btnBg.enabled = false;

        Load3DAsset();

		return false;
	}

	//--------------------------------------------------

	private void OnClose() {
        this.SwitchView(Singleton<UIManager>.Instance.HOME_VIEW);
        SoundManager.Instance.StopBGM(2.0f, null);
	}

	//--------------------------------------------------
	// 3D Manager
	//--------------------------------------------------
	private void Load3DAsset() {
		int[] tID = new int[2] { (int)eSceneObj.CreateHero_StandAlone, (int)eSound_BGM.GetNewHero };

		// Called for each loaded asset; the id tells which of the two requests it answers, and
		// null objects are ignored.
		AssetManager.BatchObjectCallback tAct = (_iAssetID, _iNewGO, _iCallbackData, _iIsFinish) =>
		{
			if (_iNewGO != null) {
				switch (_iAssetID) {
					case (int)eSceneObj.CreateHero_StandAlone: {
							GameObject tInstance = Instantiate(_iNewGO) as GameObject;
							UIBattleNewHero3DHandler t3DHandler = tInstance.GetComponent<UIBattleNewHero3DHandler>();

							List<GameHero> tHandHeros = new List<GameHero>();
							foreach (GameHero tH in GameWorld.MyGuild.GetBattleHeroArray()) {
								if (tH != null && !tH.IsCaptain()) tHandHeros.Add(tH);
							}

							t3DHandler.onAnimFinish = OnAnimFinish;
							t3DHandler.DisplayHero(tHandHeros, OnLoad3DAssetFinish);

							DisplayHeroInfo(tHandHeros);
						}
						break;
					case (int)eSound_BGM.GetNewHero: {
							AudioClip tAC = _iNewGO as AudioClip; 
							if(tAC != null) SoundManager.Instance.PlayBGM(tAC, 2.0f, null, true);
						}
						break;
				}
			}
		};

		Singleton<AssetManager>.Instance.LoadObject(tID, tAct);
	}

	private void OnLoad3DAssetFinish() {
		Camera.main.enabled = false;
	}

	private void OnAnimFinish() {
		btnClose.enabled = true;
		btnBg.enabled = true;
	}

	//--------------------------------------------------

	private void DisplayHeroInfo(List<GameHero> iHeros) {
		for (int i = 0; i < iHeros.Count && i < handleHeroInfo.Count; ++i) {
			handleHeroInfo[i].Display(iHeros[i]);
		}
	}
}
