/*
 * Checks a licence through a Java class. The game object is created once under a fixed name, and
 * that name is passed to the Java call. Check stores the two callbacks, so a second check replaces
 * the first pair. The string-taking handlers then pass the result on to whichever pair was stored
 * last.
 */
using System;
using UnityEngine;

public class SmartPass : MonoBehaviour
{
    private const string OBJECT_NAME = "SmartPassManager";

    private static SmartPass s_smartPass;

    private Action<int, int> m_onLicenceRetrieved;
    private Action m_onLicenceTimeout;

    public static void Initialise()
    {
        if (s_smartPass == null)
        {
            s_smartPass = new GameObject(OBJECT_NAME, typeof(SmartPass)).GetComponent<SmartPass>();
        }
    }

    public static void CheckLicence(Action<int, int> onLicenceRetrieved, Action onLicenceTimeout)
    {
        Initialise();
        s_smartPass.Check(onLicenceRetrieved, onLicenceTimeout);
    }

    protected void Check(Action<int, int> onLicenceRetrieved, Action onLicenceTimeout)
    {
        m_onLicenceRetrieved = onLicenceRetrieved;
        m_onLicenceTimeout = onLicenceTimeout;

        AndroidJavaClass smartPassLicencing = new AndroidJavaClass("com.alvivik.smartpass.SmartPassLicencing");
        smartPassLicencing.CallStatic("CheckLicence", OBJECT_NAME);
    }

    protected void OnLicenceRetrieved(string data)
    {
        // Expects at least two comma-separated integers. For example, "12,40" gives dayOne 12 and
        // installedOn 40. A missing part or non-numeric text throws before the callback runs.
        string[] splitData = data.Split(',');
        int dayOne = Int32.Parse(splitData[0]);
        int installedOn = Int32.Parse(splitData[1]);
        m_onLicenceRetrieved(dayOne, installedOn);
    }

    protected void OnLicenceTimeout(string empty)
    {
        // The string argument is ignored.
        m_onLicenceTimeout();
    }

    protected void OnLog(string log)
    {
        Debug.Log(log);
    }
}
