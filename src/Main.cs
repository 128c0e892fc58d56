/*
 * Unity entry component. Awake registers it in GameWorld, sets the frame rate, records the
 * starting screen size and binds click handlers on five assigned objects. Each lifecycle callback
 * forwards to MainController inside a try/catch that only logs the exception, so one failure does
 * not escape Unity's callback. In LateUpdate, Escape opens at most one quit confirmation dialog at
 * a time.
 */
using UnityEngine;
using System;

public class Main : MonoBehaviour
{
    private int defaultScreenWidth = 0;
    private int defaultScreenHeight = 0;

    public GameObject H;
    public GameObject N;
    public GameObject L;
    public GameObject Auto;
    public GameObject Back;

    public float bgmVolume = 1.0f;
    public float seVolume = 1.0f;

    private bool isShowQuitGameDialog = false;
    
    private void Awake()
    {
        GameWorld.main = this;
        Singleton<SettingManager>.Instance.SetTargetFrameRate(SettingManager.FPS);

        defaultScreenWidth = Screen.width;
        defaultScreenHeight = Screen.height;

        // Toggles global fog and shows its new state in a MessageBox.
        UIEventListener.Get(H).onClick += delegate(GameObject go)
        {
            RenderSettings.fog = !RenderSettings.fog;
            MessageBox b = new MessageBox();
            b.Show("RenderSettings.fog:" + RenderSettings.fog);
        };
        UIEventListener.Get(N).onClick += delegate(GameObject go)
        {
            // Quality levels 1 and 0 are indices into the project's quality settings list.
            QualitySettings.SetQualityLevel(1);
        };
        UIEventListener.Get(L).onClick += delegate(GameObject go)
        {
            QualitySettings.SetQualityLevel(0);
        };
        UIEventListener.Get(Auto).onClick += delegate(GameObject go)
        {
            // Auto passes 1136 by 640 to AutoSetResolution, and Back restores a scale of 1.0.
            PerformanceManager.AutoSetResolution(1136, 640);
        };
        UIEventListener.Get(Back).onClick += delegate(GameObject go)
        {
            PerformanceManager.ScaleResolution(1.0f);
        };
    }

	void Start()
    {
        // Keeps this object, and with it the OnLevelWasLoaded forwarding, alive across scene
        // loads.
        GameObject.DontDestroyOnLoad(gameObject);
        
        try
        {
            // A false result is only logged, and the TestScene check still runs afterwards.
            if (!MainController.Start())
            {
                Debug.LogError("Main Start failed.");
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app start exception: " + ex.Message + " " + ex.StackTrace);
        }

        // TestScene is added as a component only when SettingManager.IsTestCity is set.
        if (SettingManager.IsTestCity)
        {
            this.gameObject.AddComponent<TestScene>();
        }
	}

	void FixedUpdate()
    {
        try
        {
            MainController.FixedUpdate();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app FixedUpdate exception: " + ex.Message + " " + ex.StackTrace);
        }
	}

    void Update()
    {
        try
        {
            MainController.Update();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app start exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    void LateUpdate()
    {
        try
        {
            MainController.LateUpdate();

            // The key check sits after MainController.LateUpdate inside the same try, so an
            // exception there skips Escape handling for that frame.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Action confirm = delegate()
                {
                    isShowQuitGameDialog = false;

                    Application.Quit();
                };

                Action cancel = delegate()
                {
                    isShowQuitGameDialog = false;
                };

                // The flag stops repeated Escape presses from stacking dialogs; both confirm and
                // cancel clear it, so a later Escape can open the dialog again.
                if (!isShowQuitGameDialog)
                {
                    Singleton<UIManager>.Instance.DisplayMessageDialog(eGameText.Msg_C_Ask_Quit_Game, confirm, cancel, eGameText.Msg_Btn_Confirm, eGameText.Msg_Btn_Cancel);
                    isShowQuitGameDialog = true;
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app LateUpdate exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    void OnDestroy()
    {
        try
        {
            MainController.OnDestroy();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app OnDestroy exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    void OnLevelWasLoaded(int level)
    {
        try
        {
            MainController.OnLevelWasLoaded(level);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app OnLevelWasLoaded exception: " + ex.Message + ex.StackTrace);
        }
    }

    void OnApplicationFocus(bool focus)
    {
    }

    void OnApplicationQuit()
    {
        try
        {
            MainController.OnApplicationQuit();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("app OnApplicationQuit exception: " + ex.Message + " " + ex.StackTrace);
        }
    }
}
