/*
 * Creates a new GameObject with the given name and returns the component of the given type added
 * to it.
 */
using UnityEngine;

public static class SingletonObjectHelper
{
    public static SingletonType CreateSingletonObject<SingletonType>(string objName) where SingletonType : MonoBehaviour
    {
        GameObject obj = new GameObject(objName);
        return obj.AddComponent<SingletonType>();
    }
}
