/*
 * Gives screens one shared back action. The first RegisterListener call lazily creates a hidden
 * object that survives scene loads. Its Update watches the controller Back and Action2 buttons and
 * the Escape key. While an ad is showing, the ad SDK sees the press first. Otherwise the press
 * goes to listeners in registration order until one returns true.
 */
using UnityEngine;
using System.Collections.Generic;

public class HardwareBackButton : MonoBehaviour
{
    public delegate bool Pressed();

    /// <summary>
    /// Static, so listeners persist across scenes. Registering the same delegate twice makes it run
    /// twice per press.
    /// </summary>
    private static List<Pressed> s_listeners = new List<Pressed>();
    private static bool s_enabled = true;
    /// <summary>
    /// Null until the first registration, which also serves as the one-time initialisation check.
    /// </summary>
    private static HardwareBackButton s_instance = null;

    public static bool Enabled
    {
        get { return s_enabled; }
        set { s_enabled = value; }
    }

    public static void RegisterListener(Pressed onPressed)
    {
        if(s_instance == null)
        {
            Init();
        }

        s_listeners.Add(onPressed);
    }

    private static void Init()
    {
        GameObject dummyGameObject = new GameObject("HardwareBackButtonDummy");
        s_instance = dummyGameObject.AddComponent<HardwareBackButton>();
        GameObject.DontDestroyOnLoad(dummyGameObject);
    }

    private void Update()
    {
        if (s_enabled == true)
        {
            bool processKeyPress = true;
            if (GameController.Instance.AdsController != null && 
                GameController.Instance.AdsController.AdIsVisible)
            {
                // A true result from the ad SDK blocks delivery to the listeners.
                processKeyPress = !Heyzap.HeyzapAds.OnBackPressed();
            }

            if (processKeyPress)
            {
                // Back, Action2 and Escape each reach the listeners once per press, not on every
                // frame they are held.
                if (InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Back).WasPressed ||
                    InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action2).WasPressed ||
                    Input.GetKeyDown(KeyCode.Escape))
                {
                    foreach(Pressed listener in s_listeners)
                    {
                        bool handled = listener.Invoke();

                        if(handled == true)
                        {
                            // Later listeners are skipped once one handles the press, so earlier
                            // registrations take priority.
                            break;
                        }
                    }
                } 
            }
        }
    }

}
