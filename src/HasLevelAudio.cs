/*
 * Abstract component whose subclasses return a level's audio prefab resources.
 */
using TypeSafe;
using UnityEngine;

public abstract class HasLevelAudio : MonoBehaviour {
    public abstract PrefabResource[] AudioResources();
}
