using UnityEngine;
using System;

/// <summary>
/// The hero information panel opened from the team dialog: name, level, job and fight value.
/// Its close button hides it and asks the view it lies in to show itself again (Display).
/// </summary>
public class UIHeroGrowMainHandler : MonoBehaviour
{
    public UILabel labName;
    public UILabel labLevel;
    public UILabel labJob;
    public UILabel labCombat;
    public Collider btnClose;

    public void Display(GameHero hero)
    {
        GameText _rText = Singleton<GameText>.Instance;
        Utility.setUILabelText(this.labName, hero.GetName());
        Utility.setUILabelText(this.labLevel, _rText.GetText(eGameText.LEVEL, hero.Level));
        Utility.setUILabelText(this.labJob, _rText.GetText(eGameText.Title_Colon, _rText.GetText(eGameText.Job), _rText.GetText(_rText.Text_HeroJob, hero.GetJob())));
        Utility.setUILabelText(this.labCombat, _rText.GetText(eGameText.Title_Colon, _rText.GetText(eGameText.Combat), hero.GetCombatAmount()));

        Utility.SetOnClick(this.btnClose, this.OnClickClose);
        this.gameObject.SetActive(true);
    }
    //-------------------------------------------------

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }
    //-------------------------------------------------

    void OnClickClose()
    {
        this.Disable();
        if (this.transform.parent != null)
            this.transform.parent.gameObject.SendMessage("Display", null, SendMessageOptions.DontRequireReceiver);
    }
}
