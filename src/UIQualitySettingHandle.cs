using System;

/// <summary>
/// The quality settings panel of the settings menu.
/// </summary>
[Serializable]
public class UIQualitySettingHandle
{
    public event Action onClose;

    public void Display()
    {
        throw new NotImplementedException("[home]");
    }

    public void Disable()
    {
        throw new NotImplementedException("[home]");
    }
}
