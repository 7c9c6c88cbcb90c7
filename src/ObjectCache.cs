/*
 * Keeps a fixed set of pre-created components in two lists, unused and used, and moves them
 * between the lists instead of creating or destroying them. The constructor fills the unused list
 * through the create function and parks each object under the default parent. Aquire and Release
 * move one object across and run the optional callbacks, and ReleaseAll releases every used
 * object.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ObjectCache<TObjectType, TAquireParams> where TObjectType : MonoBehaviour
{
    List<TObjectType> m_unused = new List<TObjectType>();
    List<TObjectType> m_used = new List<TObjectType>();
    Action<TObjectType, TAquireParams> m_onAquire;
    Action<TObjectType> m_onRelease;

    GameObject m_defaultParent = null;

    public ObjectCache(int capacity, Func<int, TObjectType> createFunction, Action<TObjectType, TAquireParams> onAquire, Action<TObjectType> onRelease, GameObject defaultParent)
    {
        m_onAquire = onAquire;
        m_onRelease = onRelease;
        m_defaultParent = defaultParent;

        for (int i = 0; i < capacity; i++)
        {
            TObjectType obj = createFunction(i);
            if (defaultParent != null)
            {
                obj.transform.parent = defaultParent.transform;
            }

            m_unused.Add(obj);
        }
    }

    public TObjectType Aquire(TAquireParams aquireParams)
    {
        TObjectType outobj = null;
        if (m_unused.Count > 0)
        {
            // Takes the last unused entry; when none are left the method returns null and the pool
            // never grows.
            outobj = m_unused[m_unused.Count - 1];
            m_unused.Remove(outobj);
            m_used.Add(outobj);

            if (m_onAquire != null)
            {
                m_onAquire(outobj, aquireParams);
            }
        }
        return outobj;
    }

    public void Release(TObjectType obj)
    {
        m_used.Remove(obj);
        m_unused.Add(obj);

        if (m_onRelease != null)
        {
            m_onRelease(obj);
        }

        if (m_defaultParent != null)
        {
            obj.transform.parent = m_defaultParent.transform;
        }
    }

    public void ReleaseAll()
    {
        // Release removes from m_used, so a copy is iterated; running ForEach over m_used while it
        // shrinks would throw.
        List<TObjectType> tempInList = new List<TObjectType>(m_used);
        tempInList.ForEach(Release);
    }
}
