/*
 * Lets the player switch between two quality levels and close the panel. Display wires the buttons
 * once through DoStart, labels the current quality level, then shows go. The close button raises
 * onClose, which hides the panel along with any outside handlers. SetQuality applies a level
 * through Unity's QualitySettings and relabels.
 */
using UnityEngine;
using System;

/// <summary>
/// The quality settings panel of the settings menu: a high and a low quality button (quality
/// levels e_type_QualitySetting.HIGHT and LOW), a label naming the current choice, and a close
/// button.
/// </summary>
[Serializable]
public class UIQualitySettingHandle
{
    public event Action onClose;

    public GameObject go;
    public Collider btnClose;
    public Collider btnHigh;
    public Collider btnLow;
    public UILabel labQuality;

    private bool mStarted = false;

    void DoStart()
    {
        // Without this guard, each Display would subscribe Disable to onClose again.
        if (this.mStarted)
            return;

        // Subscribing Disable here keeps onClose non-null when the close lambda raises it.
        this.onClose += this.Disable;
        Utility.SetOnClick(this.btnClose, () => this.onClose());
        Utility.SetOnClick(this.btnHigh, () => this.SetQuality(e_type_QualitySetting.HIGHT));
        Utility.SetOnClick(this.btnLow, () => this.SetQuality(e_type_QualitySetting.LOW));

        this.mStarted = true;
    }
    //-------------------------------------------------

    public void Display()
    {
        this.DoStart();
        this.DisplayQuality();
        this.go.SetActive(true);
    }
    //-------------------------------------------------

    public void Disable()
    {
        this.go.SetActive(false);
    }
    //-------------------------------------------------

    void SetQuality(e_type_QualitySetting iQuality)
    {
        QualitySettings.SetQualityLevel((int)iQuality);
        this.DisplayQuality();
    }
    //-------------------------------------------------

    void DisplayQuality()
    {
        // Any level at or above HIGHT reads as high, including levels set elsewhere.
        bool _isHigh = QualitySettings.GetQualityLevel() >= (int)e_type_QualitySetting.HIGHT;
        Utility.setUILabelText(this.labQuality, Singleton<GameText>.Instance.GetText(_isHigh ? eGameText.HighQuality : eGameText.LowQuality));
    }
}
