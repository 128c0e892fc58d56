using UnityEngine;
using System;

/// <summary>
/// Opens the UI views and the shared message and team dialogs.
/// </summary>
public class UIManager : Singleton<UIManager>
{
    /// <summary>
    /// Kinds of the team member dialog.
    /// </summary>
    public enum eTeamDialogType
    {
        BASIC
    }

    /// <summary>
    /// The view the game returns to as its home screen.
    /// </summary>
    public eUIView HOME_VIEW
    {
        get { throw new NotImplementedException("[start]"); }
    }

    public void SwitcView(eUIView view)
    {
        throw new NotImplementedException("[start]");
    }

    public void SwitcView(eUIView view, object param)
    {
        throw new NotImplementedException("[start]");
    }

    public void DisplayMessageDialog(string text, Action onConfirm)
    {
        throw new NotImplementedException("[start]");
    }

    public void DisplayMessageDialog(eGameText msg, Action onConfirm, Action onCancel, eGameText confirmText, eGameText cancelText)
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// As above, with a key that answers confirm and a key that answers cancel.
    /// </summary>
    public void DisplayMessageDialog(eGameText msg, Action onConfirm, Action onCancel, eGameText confirmText, eGameText cancelText, KeyCode confirmKey, KeyCode cancelKey)
    {
        throw new NotImplementedException("[start]");
    }

    public void DisplayTeamDialog(GameHero hero, eTeamDialogType type, Transform pivot)
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Keeps an object for the next dialog to use; null clears it.
    /// </summary>
    public void SetCacheObject(object cacheObject)
    {
        throw new NotImplementedException("[start]");
    }
}
