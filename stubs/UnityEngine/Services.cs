// Stand-in for the Unity engine's platform services (SceneManager, AudioMixer, Analytics DataPrivacy, Social/Game Center, Assertions, AndroidJavaClass with the SmartPass licence plug-in): plain stand-ins. The licence server always refuses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Additive }

    public static class SceneManager
    {
        static readonly Dictionary<string, (int index, Action build)> s_scenes = new Dictionary<string, (int, Action)>();
        static string s_pending;
        static Scene s_active;
        public static event Action<string> OnSceneLoaded;

        // Called by the host: the scene's builder makes its objects in code.
        public static void RegisterScene(string name, int index, Action build) => s_scenes[name] = (index, build);
        public static Scene GetActiveScene() => s_active;
        public static void LoadScene(string name)
        {
            if (!s_scenes.ContainsKey(name)) throw new ArgumentException($"Scene '{name}' is not registered");
            s_pending = name;
        }
        // An additive load adds the scene's objects at once (the stand-in's builders are code).
        public static void LoadScene(string name, LoadSceneMode mode) => Engine.Build(s_scenes[name].build);
        public static void LoadScene(int index) => LoadScene(s_scenes.First(s => s.Value.index == index).Key);

        internal static void ProcessPending()
        {
            if (s_pending == null) return;
            string name = s_pending;
            s_pending = null;
            foreach (GameObject root in Engine.Roots.Where(g => !g.m_dontDestroy).ToList()) Engine.DestroyNow(root);
            s_active = new Scene { name = name };
            Debug.Log("Scene loaded: " + name);
            Engine.Build(s_scenes[name].build);
            OnSceneLoaded?.Invoke(name);
        }
        internal static void Reset() { s_pending = null; s_active = default; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { m_values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => m_values.TryGetValue(name, out value);
    }
    public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
}

namespace UnityEngine.Analytics
{
    public static class DataPrivacy
    {
        public static string PrivacyUrl = "https://privacy.example/user";
        // Answers on a later frame, through the engine's frame loop.
        public static void FetchPrivacyUrl(Action<string> success, Action<string> failure)
        {
            var go = new GameObject("DataPrivacyRequest");
            go.AddComponent<DelayedCall>().Set(() => { success?.Invoke(PrivacyUrl); Object.Destroy(go); });
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get; set; }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
        }
        static readonly LocalUser s_user = new LocalUser();
        public static readonly List<(string board, long score)> Scores = new List<(string, long)>();
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public static SocialPlatforms.ILocalUser localUser => s_user;
        public static void ReportScore(long score, string board, Action<bool> callback) { Scores.Add((board, score)); callback?.Invoke(true); }
        public static void ReportProgress(string id, double progress, Action<bool> callback) { Achievements[id] = progress; callback?.Invoke(true); }
        public static void ShowAchievementsUI() => Debug.Log("Game Center: achievements shown");
        public static void ShowLeaderboardUI() => Debug.Log("Game Center: leaderboards shown");
    }

    // Runs an action on the next frame; the stand-ins use it to answer later.
    public class DelayedCall : MonoBehaviour
    {
        Action m_action;
        int m_frames = 1;
        public DelayedCall Set(Action action, int frames = 1) { m_action = action; m_frames = frames; return this; }
        void Update()
        {
            if (--m_frames > 0) return;
            Action a = m_action; m_action = null; enabled = false;
            a?.Invoke();
        }
    }

    // The Java bridge. Only the SmartPass licence plug-in is reached through it, and its stand-in always answers
    // "not a member" (result 0, status 0) through the named object's OnLicenceRetrieved on a later frame.
    public class AndroidJavaClass
    {
        readonly string m_className;
        public AndroidJavaClass(string className) { m_className = className; }
        public void CallStatic(string method, params object[] args)
        {
            Debug.Log($"AndroidJavaClass {m_className}.{method}");
            if (method != "CheckLicence" || args.Length == 0) return;
            string objectName = args[0] as string;
            var go = new GameObject("LicenceServerAnswer");
            go.AddComponent<DelayedCall>().Set(() =>
            {
                GameObject.Find(objectName)?.SendMessage("OnLicenceRetrieved", "0,0");
                Object.Destroy(go);
            }, 2);
        }
    }
}

namespace UnityEngine.Assertions
{
    // src imports the namespace but uses nothing from it.
    internal static class NamespacePlaceholder { }
}
