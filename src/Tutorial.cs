/*
 * Base for tutorials: one-time setup, showing with the level cameras, hiding, and a completion
 * check that Tutorials polls.
 */
using UnityEngine;

public abstract class Tutorial : MonoBehaviour
{
    public abstract void Initialise();
    public abstract void Show(LevelCameras cameras);
    public abstract void Hide();
    public abstract bool IsComplete();
}
