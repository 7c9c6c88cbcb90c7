using System;
using UnityEngine;

/// <summary>
/// Holds the intro and gameplay cameras. After Awake only the intro camera is active, and
/// TweenToGameCamera hands over to the game camera.
/// </summary>
public class LevelCameras : MonoBehaviour
{   
    [SerializeField]
    private LevelCamera m_introCamera;
    
    [SerializeField]
    private LevelCamera m_gameCamera;

    //- Special Accessors

    public LevelCamera Intro { 
        get { return m_introCamera; } 
        set { m_introCamera = value; }
    }

    public LevelCamera Game { 
        get { return m_gameCamera; } 
        set { m_gameCamera = value; }
    }

    //- Private Methods

    private void Awake() {
        // Initialise all Cameras
        m_introCamera.Init();
        // Both cameras are initialised before either is deactivated, so the game camera is set up
        // even though it starts hidden.
        m_gameCamera.Init();

        // Hide all Cameras First.
        m_introCamera.gameObject.SetActive(false);
        m_gameCamera.gameObject.SetActive(false);

        // Initially show the Intro Camera.
        m_introCamera.gameObject.SetActive(true);
    }

    //- Public Methods

    public void TweenToGameCamera(float duration, Action completeCallback) {
        // ensure both are off.
        m_gameCamera.gameObject.SetActive(false);             
        // The intro camera stays off for the whole tween. Only the game camera is visible while it
        // moves from the intro pose.
        m_introCamera.gameObject.SetActive(false);        
        
        // Turn game on so that it DOTween matches the Intro Camera
        m_gameCamera.gameObject.SetActive(true);      
        // And match intro transform (global)
        m_gameCamera.Match(m_introCamera);                

        // Tween the Game Camera from the Intro position to the Game position.
        m_gameCamera.TweenToResetPosition(duration, completeCallback);      
    }

    public void ResetGameCamera() {
        m_gameCamera.ResetCamera();
    }
}
