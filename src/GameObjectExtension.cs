using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Extension methods over GameObject.
/// </summary>
public static class GameObjectExtension
{
    private const string CLONE_SUFFIX = "(Clone)";

    /// <summary>
    /// The child with this name, inactive ones included, or null. A recursive search goes level by
    /// level, so the match nearest to this object wins.
    /// </summary>
    public static GameObject FindChild(this GameObject gameObject, string name, bool recursive)
    {
        Queue<Transform> toSearch = new Queue<Transform>();
        toSearch.Enqueue(gameObject.transform);

        while (toSearch.Count > 0)
        {
            Transform transform = toSearch.Dequeue();

            for (int i = 0; i < transform.childCount; ++i)
            {
                Transform child = transform.GetChild(i);

                if (child.name == name)
                {
                    return child.gameObject;
                }

                if (recursive)
                {
                    toSearch.Enqueue(child);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Parents without keeping the world placement, so the object's local position, rotation and
    /// scale become relative to the new parent. A null parent moves it to the root.
    /// </summary>
    public static void ParentTo(this GameObject gameObject, GameObject parent)
    {
        gameObject.transform.SetParent(parent != null ? parent.transform : null, false);
    }

    /// <summary>
    /// The name without the "(Clone)" suffixes that Instantiate adds, e.g. "Fan(Clone)(Clone)"
    /// gives "Fan".
    /// </summary>
    public static string PreClonedName(this GameObject gameObject)
    {
        string name = gameObject.name;

        while (name.EndsWith(CLONE_SUFFIX))
        {
            name = name.Substring(0, name.Length - CLONE_SUFFIX.Length).TrimEnd();
        }

        return name;
    }
}
