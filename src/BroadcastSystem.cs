/*
 * Provides one broadcast-control object that survives scene loads. It has static result events for
 * subscribers and instance methods for setup, start, stop, pause, front camera and microphone. In
 * this code every query returns false and the control methods do nothing.
 */
using UnityEngine;
using SA.Common.Pattern;
using SA.Common.Models;
using System;

public class BroadcastSystem : Singleton<BroadcastSystem>
{
    /// <summary>
    /// Each event starts with an empty handler, so raising it needs no null check even after all
    /// subscribers leave.
    /// </summary>
    public static event Action<Result> OnBroadcastSetup = (a) => { };
    public static event Action<Result> OnBroadcastStart = (a) => { };
    public static event Action<Result> OnBroadcastStop = (a) => { };
    public static event Action<Result> OnBroadcastError = (a) => { };

    protected void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Setup (float playButtonX, float playButtonY, float playButtonWidth, float playButtonHeight)
    {
    }

    public void StartBroadcasting()
    {
    }

    public void StopBroadcasting()
    {
    }

    public void PauseBroadcasting()
    {
    }

    public void ResumeBroadcasting()
    {
    }

    public bool IsAvailable()
    {
        return false;
    }

    public bool IsPaused()
    {
        return false;
    }

    public bool IsBroadcasting()
    { 
        return false;
    }

    public void EnableFrontCam(float x, float y, float width, float height)
    {
    }

    public void DisableFrontCam()
    {
    }

    public void EnableMic()
    {
    }

    public void DisableMic()
    {
    }

    public bool IsMicEnabled()
    {
        return false;
    }

    public bool IsFrontCamEnabled()
    {
        return false;
    }
}
