using UnityEngine;
using System;

/// <summary>
/// A message dialog with a confirm and a cancel button. A button calls onCloseEvent, which closes
/// the dialog the way its owner wants (hide or destroy it), then its own callback. A confirm or
/// cancel key, when set, answers like its button.
/// </summary>
public class UIMessageDialogHandler : MonoBehaviour
{
    public UILabel lblMsg;
    public Collider btnConfirm;
    public UILabel lblConfirm;
    public Collider btnCancel;
    public UILabel lblCancel;

    /// <summary>
    /// Called when the dialog is closed by either button.
    /// </summary>
    public Action onCloseEvent;

    Action mOnConfirm;
    Action mOnCancel;
    KeyCode mConfirmKey = KeyCode.None;
    KeyCode mCancelKey = KeyCode.None;

    /// <summary>
    /// Shows the text of msg with the confirm and cancel buttons.
    /// </summary>
    public void Display(eGameText msg, Action onConfirm, Action onCancel)
    {
        GameText text = Singleton<GameText>.Instance;
        Display(text.GetText(msg), text.GetText(eGameText.Msg_Btn_Confirm), text.GetText(eGameText.Msg_Btn_Cancel), onConfirm, onCancel);
    }

    /// <summary>
    /// Shows text with the button labels given; a null cancelText hides the cancel button, leaving
    /// a notice that only confirms.
    /// </summary>
    public void Display(string text, string confirmText, string cancelText, Action onConfirm, Action onCancel)
    {
        mOnConfirm = onConfirm;
        mOnCancel = onCancel;
        mConfirmKey = KeyCode.None;
        mCancelKey = KeyCode.None;

        Utility.setUILabelText(lblMsg, text);
        Utility.setUILabelText(lblConfirm, confirmText);
        Utility.setUILabelText(lblCancel, cancelText);
        Utility.SetOnClick(btnConfirm, OnClickConfirm);
        Utility.SetOnClick(btnCancel, OnClickCancel);
        if (btnCancel != null)
        {
            btnCancel.gameObject.SetActive(cancelText != null);
        }
        if (lblCancel != null)
        {
            lblCancel.gameObject.SetActive(cancelText != null);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Keys that answer confirm and cancel while the dialog shows; KeyCode.None for no key.
    /// </summary>
    public void SetKeys(KeyCode confirmKey, KeyCode cancelKey)
    {
        mConfirmKey = confirmKey;
        mCancelKey = cancelKey;
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (mConfirmKey != KeyCode.None && Input.GetKeyDown(mConfirmKey))
        {
            OnClickConfirm();
        }
        else if (mCancelKey != KeyCode.None && Input.GetKeyDown(mCancelKey))
        {
            OnClickCancel();
        }
    }

    void OnClickConfirm()
    {
        Close(mOnConfirm);
    }

    void OnClickCancel()
    {
        Close(mOnCancel);
    }

    /// <summary>
    /// Closes first, so a callback that opens a new dialog is not closed with this one.
    /// </summary>
    void Close(Action callback)
    {
        mConfirmKey = KeyCode.None;
        mCancelKey = KeyCode.None;
        if (onCloseEvent != null)
        {
            onCloseEvent();
        }
        if (callback != null)
        {
            callback();
        }
    }
}
