/*
 * Runs a contact panel that appears through Display and hides through Disable. It binds its
 * buttons lazily on the first Display call, and mStarted keeps that setup to one run. During
 * setup, Disable is appended to onClose and the close button is bound to the combined delegate.
 * The contact buttons that stay visible are chosen from SettingManager values read at that same
 * moment, so later settings changes do not show or hide them again.
 */
using UnityEngine;
using System;

[Serializable]
public class UIContactUsHandle
{
	public event Action onClose;
	public Collider btnClose;

    public GameObject go;

    public Collider btnWeChat;
    public Collider btnQQ;
    public Collider btnFacebook;

    /// <summary>
    /// Set at the end of DoStart; it keeps the handler appends and button bindings from being
    /// repeated on later Display calls.
    /// </summary>
    private bool mStarted = false;

    #region Function
    void DoStart()
	{
		if(this.mStarted)
			return;
		
		this.onClose += this.Disable;
		// The close button receives the onClose delegate as it stands now, so handlers added to
		// onClose after the first Display are not run by this button.
		Utility.SetOnClick(this.btnClose, this.onClose, UIHandler.eEventDelegateType.Delegate);

        Utility.SetOnClick(this.btnWeChat, this.OnClickWeChat, UIHandler.eEventDelegateType.Delegate);
        Utility.SetOnClick(this.btnQQ, this.OnClickQQ, UIHandler.eEventDelegateType.Delegate);
        Utility.SetOnClick(this.btnFacebook, this.OnClickFacebook, UIHandler.eEventDelegateType.Delegate);

        // 不顯示聯絡資訊
        if (!SettingManager.IsShowContacts)
        {
            this.btnFacebook.gameObject.SetActive(false);
            this.btnWeChat.gameObject.SetActive(false);
            this.btnQQ.gameObject.SetActive(false);
        }
        // 顯示聯絡資訊
        else
        {
            // With contacts shown, btnWeChat and btnQQ stay visible only for ZH_Hans and ZH_Hant;
            // every other language keeps only btnFacebook.
            if (SettingManager.Language != e_type_language.ZH_Hans && SettingManager.Language != e_type_language.ZH_Hant)
            {
                this.btnWeChat.gameObject.SetActive(false);
                this.btnQQ.gameObject.SetActive(false);
            }
        }

		this.mStarted = true;
    }
	//-------------------------------------------------

    public void Disable()
    {
        if(this.go != null)
            this.go.SetActive(false);
    }
	//-------------------------------------------------

    public void Display()
    {
        this.DoStart();

        if(this.go != null)
            this.go.SetActive(true);
    }

    void OnClickWeChat()
    {
        Debug.LogWarning("點擊 WeChat 按鈕: WeChat 名稱 = " + Singleton<GameText>.Instance.GetText(eGameText.WeChatName));
    }
    void OnClickQQ()
    {
        Debug.LogWarning("點擊 QQ 按鈕: QQ 群組 = " + Singleton<GameText>.Instance.GetText(eGameText.QQName));
    }
    void OnClickFacebook()
    {
        // The address comes from the game text table under FacebookURL.
        Application.OpenURL(Singleton<GameText>.Instance.GetText(eGameText.FacebookURL));
    }
    #endregion
}
