// Stand-in for Full Inspector (FullInspector base classes): plain stand-in; the engine stand-in fills serialized fields itself, so the hooks have no state of their own to restore.
using UnityEngine;

namespace FullInspector
{
    public abstract class BaseBehavior : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnValidate() { }
    }

    public abstract class BaseScriptableObject : ScriptableObject { }

    [System.Serializable]
    public abstract class BaseObject { }
}
