/*
 * Recording controls that report recording as unavailable and inactive; StartRecording just calls
 * its callback, and toggling or viewing does nothing.
 */
using System;
using UnityEngine;

public class RecordingController : MonoBehaviour
{
    bool m_recordingActive;

    public bool RecordingActive
    {
        get { return false; }
        set { m_recordingActive = value; }
    }

    public void ToggleRecordingActive()
    {
    }

    public bool RecordingIsAvailableOnPlatform()
    {
        return false;
    }

    public void StartRecording(Action onRecordingStarted)
    {
        // The callback runs before StartRecording returns, and a null callback is allowed.
        if (onRecordingStarted != null) onRecordingStarted();
    }

    public void ViewRecording()
    {
    }
}
