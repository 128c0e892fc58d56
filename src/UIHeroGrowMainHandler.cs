using UnityEngine;
using System;

/// <summary>
/// The hero information panel opened from the team dialog.
/// </summary>
public class UIHeroGrowMainHandler : MonoBehaviour
{
    public void Display(GameHero hero)
    {
        throw new NotImplementedException("[home]");
    }

    public void Disable()
    {
        throw new NotImplementedException("[home]");
    }
}
