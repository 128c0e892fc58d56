using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// Opens the UI views and the shared message and team dialogs. A view's asset id is its eUIView
/// value; views and dialogs are placed under GameWorld.uiRoot, and one view shows at a time.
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

    public const string MESSAGE_DIALOG_NAME = "MessageDialog";
    public const string MESSAGE_BOX_NAME = "MessageBox";
    public const string TEAM_DIALOG_NAME = "TeamDialog";

    GameObject mCurrentView;
    object mCacheObject;

    /// <summary>
    /// The view the game returns to as its home screen: the mission board when stand-alone, the
    /// town when networked.
    /// </summary>
    public eUIView HOME_VIEW
    {
        get { return SettingManager.Local ? eUIView.Raid_StandAlone : eUIView.Town; }
    }

    public void SwitcView(eUIView view)
    {
        SwitcView(view, null);
    }

    /// <summary>
    /// Opens view and closes the one before; a param that is not null is handed to the new view
    /// by the message SetViewParam.
    /// </summary>
    public void SwitcView(eUIView view, object param)
    {
        Singleton<AssetManager>.Instance.LoadObject((int)view, OnViewLoaded, param);
    }

    void OnViewLoaded(int assetID, Object asset, object param)
    {
        eUIView view = (eUIView)assetID;
        GameObject prefab = asset as GameObject;
        if (prefab == null)
        {
            Debug.LogError("UIManager: no prefab for view " + view);
            return;
        }

        if (mCurrentView != null)
        {
            mCurrentView.SetActive(false);
            Object.Destroy(mCurrentView);
        }
        mCurrentView = AddToUIRoot(prefab, view.ToString());
        Debug.Log("UIManager: view " + view);

        if (param != null)
        {
            mCurrentView.SendMessage("SetViewParam", param, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Asks text with confirm and cancel; cancel only closes the dialog.
    /// </summary>
    public void DisplayMessageDialog(string text, Action onConfirm)
    {
        GameText gameText = Singleton<GameText>.Instance;
        ShowDialog(MESSAGE_DIALOG_NAME, text, gameText.GetText(eGameText.Msg_Btn_Confirm), gameText.GetText(eGameText.Msg_Btn_Cancel), onConfirm, null, KeyCode.None, KeyCode.None, null);
    }

    public void DisplayMessageDialog(eGameText msg, Action onConfirm, Action onCancel, eGameText confirmText, eGameText cancelText)
    {
        DisplayMessageDialog(msg, onConfirm, onCancel, confirmText, cancelText, KeyCode.None, KeyCode.None);
    }

    /// <summary>
    /// As above, with a key that answers confirm and a key that answers cancel.
    /// </summary>
    public void DisplayMessageDialog(eGameText msg, Action onConfirm, Action onCancel, eGameText confirmText, eGameText cancelText, KeyCode confirmKey, KeyCode cancelKey)
    {
        GameText gameText = Singleton<GameText>.Instance;
        ShowDialog(MESSAGE_DIALOG_NAME, gameText.GetText(msg), gameText.GetText(confirmText), gameText.GetText(cancelText), onConfirm, onCancel, confirmKey, cancelKey, null);
    }

    /// <summary>
    /// Shows text with a single OK button that closes it; objectName names the dialog object.
    /// </summary>
    public void DisplayNotice(string text, string objectName)
    {
        ShowDialog(objectName, text, Singleton<GameText>.Instance.GetText(eGameText.Msg_Btn_OK), null, null, null, KeyCode.None, KeyCode.None, null);
    }

    /// <summary>
    /// The team member dialog of hero, placed at pivot: the hero's name and level, with the hero
    /// detail button (BASIC), which calls the Action&lt;GameHero&gt; kept by SetCacheObject.
    /// </summary>
    public void DisplayTeamDialog(GameHero hero, eTeamDialogType type, Transform pivot)
    {
        GameText gameText = Singleton<GameText>.Instance;
        Action<GameHero> onDetail = mCacheObject as Action<GameHero>;
        string text = gameText.GetText(eGameText.Title_Colon, hero.GetName(), gameText.GetText(eGameText.LEVEL, hero.Level));
        Action onConfirm = delegate()
        {
            if (onDetail != null)
            {
                onDetail(hero);
            }
        };
        ShowDialog(TEAM_DIALOG_NAME, text, gameText.GetText(eGameText.Team_Msg_Btn_HeroDetail), gameText.GetText(eGameText.Msg_Btn_Cancel), onConfirm, null, KeyCode.None, KeyCode.None, pivot);
    }

    /// <summary>
    /// Keeps an object for the next dialog to use; null clears it.
    /// </summary>
    public void SetCacheObject(object cacheObject)
    {
        mCacheObject = cacheObject;
    }

    /// <summary>
    /// A new message dialog that destroys itself when a button closes it; a pivot places it.
    /// </summary>
    void ShowDialog(string objectName, string text, string confirmText, string cancelText, Action onConfirm, Action onCancel, KeyCode confirmKey, KeyCode cancelKey, Transform pivot)
    {
        AssetManager.ObjectCallback onLoaded = delegate(int assetID, Object asset, object data)
        {
            GameObject prefab = asset as GameObject;
            if (prefab == null)
            {
                Debug.LogError("UIManager: no prefab for the message dialog");
                return;
            }
            GameObject go = AddToUIRoot(prefab, objectName);
            if (pivot != null)
            {
                go.transform.position = pivot.position;
            }
            UIMessageDialogHandler handler = go.GetComponent<UIMessageDialogHandler>();
            handler.onCloseEvent = delegate()
            {
                // Hidden at once; Destroy takes effect at the end of the frame.
                go.SetActive(false);
                Object.Destroy(go);
            };
            handler.Display(text, confirmText, cancelText, onConfirm, onCancel);
            handler.SetKeys(confirmKey, cancelKey);
        };
        Singleton<AssetManager>.Instance.LoadObject((int)eUIView.MessageDialog, onLoaded);
    }

    static GameObject AddToUIRoot(GameObject prefab, string objectName)
    {
        GameObject go = NGUITools.AddChild(GameWorld.uiRoot, prefab);
        go.name = objectName;
        return go;
    }
}
