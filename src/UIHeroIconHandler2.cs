using UnityEngine;

/// <summary>
/// Component of a hero icon cell in a grid, holding the icon's handle.
/// </summary>
public class UIHeroIconHandler2 : MonoBehaviour
{
    public UIHeroIconHandle handle = new UIHeroIconHandle();
}
