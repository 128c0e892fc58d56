using UnityEngine;
using System;

/// <summary>
/// A message dialog with a confirm and a cancel button.
/// </summary>
public class UIMessageDialogHandler : MonoBehaviour
{
    /// <summary>
    /// Called when the dialog is closed by either button.
    /// </summary>
    public Action onCloseEvent;

    public void Display(eGameText msg, Action onConfirm, Action onCancel)
    {
        throw new NotImplementedException("[start]");
    }

    public void Disable()
    {
        throw new NotImplementedException("[start]");
    }
}
