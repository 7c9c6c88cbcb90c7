// Stand-in for the Unity engine's player loop: small working replacement. The host and the tests step frames with Engine.Step and clear the world with Engine.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<(Object obj, float time)> s_destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        static float s_fixedAccumulator;
        internal static int s_suspend;
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static event Action OnReset;

        internal static bool Suspended => s_suspend > 0;
        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static IEnumerable<GameObject> AllObjects() => s_objects.Where(g => !g.m_destroyed).ToList();
        public static IEnumerable<GameObject> Roots => AllObjects().Where(g => g.transform.parent == null);

        // Builds objects without waking them; everything built is woken, in order, when the outermost Build ends.
        public static void Build(Action build)
        {
            int first = s_objects.Count;
            s_suspend++;
            try { build(); }
            finally { s_suspend--; }
            if (s_suspend == 0)
                foreach (GameObject go in s_objects.Skip(first).Where(g => g.transform.parent == null || !s_objects.Skip(first).Contains(g.transform.parent.gameObject)).ToList())
                    if (go.activeInHierarchy) Propagate(go, true);
        }

        public static void Reset()
        {
            foreach (GameObject go in Roots.ToList()) DestroyNow(go);
            s_objects.Clear(); s_destroyQueue.Clear(); Exceptions.Clear();
            s_fixedAccumulator = 0;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Resources.ClearCache();
            Physics.Reset();
            SceneManagement.SceneManager.Reset();
            OnReset?.Invoke();
        }

        public static void Step(float dt)
        {
            SceneManagement.SceneManager.ProcessPending();
            Time.Advance(dt);
            s_fixedAccumulator += Time.deltaTime;
            // Every fixed step that the accumulated time allows is run, with no upper bound; Unity
            // caps catch-up in a frame by Time.maximumDeltaTime.
            while (s_fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                s_fixedAccumulator -= Time.fixedDeltaTime;
                Time.s_inFixed = true;
                try
                {
                    foreach (var mb in Live()) mb.Call("FixedUpdate");
                    Physics.Simulate(Time.fixedDeltaTime);
                }
                finally { Time.s_inFixed = false; }
            }
            foreach (var mb in Live()) if (!mb.m_started) { mb.m_started = true; mb.Call("Start"); }
            foreach (var mb in Live()) if (mb.m_started) mb.Call("Update");
            foreach (var mb in AllBehaviours())
            {
                if (!mb.gameObject.activeInHierarchy || mb.m_destroyed) continue;
                foreach (var co in mb.m_coroutines.ToList()) if (!co.m_done && co.Ready()) co.Step();
            }
            foreach (var mb in Live()) if (mb.m_started) mb.Call("LateUpdate");
            foreach (var d in s_destroyQueue.Where(d => d.time <= Time.time).ToList())
            {
                s_destroyQueue.Remove(d);
                if (d.obj) DestroyNow(d.obj);
            }
            Input.EndFrame();
            SceneManagement.SceneManager.ProcessPending();
        }

        public static void Run(int frames, float dt) { for (int i = 0; i < frames; i++) Step(dt); }
        public static void RunSeconds(float seconds, float dt) => Run(Mathf.CeilToInt(seconds / dt), dt);

        static List<MonoBehaviour> AllBehaviours() => AllObjects().SelectMany(g => g.m_components).OfType<MonoBehaviour>().ToList();
        static List<MonoBehaviour> Live() => AllBehaviours().Where(mb => mb.isActiveAndEnabled && mb.m_awoken).ToList();
        internal static IEnumerable<T> Active<T>() => AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.m_components).Where(c => !c.m_destroyed).OfType<T>();

        internal static void Propagate(GameObject go, bool active)
        {
            if (Suspended) return;
            foreach (var c in go.m_components.ToList())
            {
                if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                if (!go.activeInHierarchy) { mb.SyncEnabled(); mb.StopAllCoroutines(); continue; }
                mb.DoAwake();
                if (go.activeInHierarchy) mb.SyncEnabled();
            }
            foreach (Transform child in go.transform.m_children.ToList())
                if (child.gameObject.m_activeSelf) Propagate(child.gameObject, active);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return s_methods[(type, name)] = m;
        }

        internal static void CallMethod(MonoBehaviour mb, string name, object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            object[] pass = m.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null };
            try
            {
                object result = m.Invoke(mb, pass);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        public static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.ToString());
        }

        internal static void ScheduleDestroy(Object o, float time) => s_destroyQueue.Add((o, time));

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                go.transform.m_parent?.m_children.Remove(go.transform);
                DestroyTree(go);
                go.transform.m_parent = null;
            }
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.m_gameObject.m_components.Remove(c);
            }
            else o.m_destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_children.ToList()) DestroyTree(child.gameObject);
            foreach (var c in go.m_components.ToList()) DestroyComponent(c);
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.m_enableNotified) { mb.m_enableNotified = false; mb.Call("OnDisable"); }
                mb.StopAllCoroutines();
                if (mb.m_awoken) mb.Call("OnDestroy");
            }
            c.m_destroyed = true;
        }

        // Instantiate: a deep copy of a GameObject tree (or of a ScriptableObject), with references inside the tree pointed at the copies.
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is ScriptableObject so)
            {
                // The ScriptableObject copy is a shallow MemberwiseClone, so reference fields such
                // as lists are shared with the original; Unity's Instantiate copies serialized
                // fields into new values instead.
                var copy = (ScriptableObject)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(so, null);
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject result = null;
            Build(() =>
            {
                result = CopyTree(source, map);
                result.name = source.name + "(Clone)";
                foreach (Object copy in map.Values.ToList()) if (copy is Component c && !(c is Transform)) Remap(c, map);
                if (parent != null) result.transform.SetParent(parent, false);
            });
            return original is GameObject ? result : (Object)map[original];
        }

        static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.m_activeSelf = source.m_activeSelf; go.layer = source.layer; go.tag = source.tag;
            map[source] = go; map[source.transform] = go.transform;
            Transform st = source.transform, t = go.transform;
            if (st is RectTransform srt && t is RectTransform rt) { rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot; rt.sizeDelta = srt.sizeDelta; }
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (var c in source.m_components.Skip(1).Where(c => !c.m_destroyed))
            {
                // Every field, private and non-serialized ones included, is copied by
                // MemberwiseClone, and the copy shares non-Object references with the original;
                // Unity's Instantiate copies only serialized fields and gives each copy its own
                // serialized lists and arrays.
                var copy = (Component)s_memberwiseClone.Invoke(c, null);
                copy.m_gameObject = go; copy.m_destroyed = false;
                if (copy is MonoBehaviour mb)
                {
                    mb.m_awoken = mb.m_enableNotified = mb.m_started = false;
                    typeof(MonoBehaviour).GetField("m_coroutines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mb, new List<Coroutine>());
                }
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.m_children.ToList()) CopyTree(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static void Remap(object target, Dictionary<Object, Object> map)
        {
            for (Type type = target.GetType(); type != null && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "m_gameObject") continue;
                    object v = f.GetValue(target);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(target, mapped);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
                        f.SetValue(target, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                        f.SetValue(target, copy);
                    }
                }
        }
    }
}
