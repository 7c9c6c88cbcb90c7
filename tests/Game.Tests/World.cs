using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared world with its own PlayerPrefs file, and steps frames as the host does.
public abstract class World : IDisposable
{
    protected readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    protected readonly string ObbDir = Path.Combine(Path.GetTempPath(), "obb-" + Guid.NewGuid());

    protected World()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsPath);
        Environment.SetEnvironmentVariable("OBB_DIR", ObbDir);
        Restart();
    }

    // A new program run: handlers that objects of an earlier world added to the game's static events are dropped, and the
    // statics a run starts with are set again: the back button on and unheard, the level select's once-a-run flag clear.
    static void ForgetStaticHandlers()
    {
        foreach (FieldInfo f in StaticEventFields())
        {
            var d = (Delegate)f.GetValue(null);
            if (d == null) continue;
            Delegate[] kept = d.GetInvocationList().Where(h => h.Target == null || h.Target.GetType().Name.StartsWith("<>c")).ToArray();
            f.SetValue(null, Delegate.Combine(kept));
        }
        // SROptions.Current outlives worlds too: its events start empty.
        foreach (FieldInfo f in typeof(SROptions).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(SROptions.Current, null);
        SetStatic(typeof(HardwareBackButton), "s_enabled", true);
        SetStatic(typeof(HardwareBackButton), "s_listeners", new List<HardwareBackButton.Pressed>());
        SetStatic(typeof(LevelSelectScreenProgress), "s_completedOnceThisRun", false);
    }

    static void SetStatic(Type type, string field, object value) => type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);

    // The program started again on the same PlayerPrefs file.
    protected static void Restart()
    {
        Engine.Reset();
        ForgetStaticHandlers();
        Scenes.Register();
    }

    public void Dispose()
    {
        Engine.Reset();
        if (File.Exists(PrefsPath)) File.Delete(PrefsPath);
        if (Directory.Exists(ObbDir)) Directory.Delete(ObbDir, true);
    }

    protected static void Frames(int n) => Engine.Run(n, Program.FRAME);
    protected static void Seconds(float s) => Engine.RunSeconds(s, Program.FRAME);
    protected static GameScreen ActiveScreen => Commands.ActiveScreen();
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static void Tap(string name) => Assert.True(Commands.Tap(name), "no active object " + name);

    // Loads Systems and runs its load phases, as the Loader does.
    protected static void LoadSystems()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Systems");
        Frames(10);
    }

    // The game's static delegate fields: its static events and callbacks.
    static IEnumerable<FieldInfo> StaticEventFields() =>
        typeof(GameController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType));

    // The objects that the game's static events still hold although they were destroyed.
    protected static IEnumerable<object> DeadHandlers() =>
        StaticEventFields().SelectMany(f => ((Delegate)f.GetValue(null))?.GetInvocationList() ?? new Delegate[0])
            .Select(h => h.Target).Where(t => t is UnityEngine.Object o && o == null);

    protected static void NoExceptions() => Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions.Select(e => e.ToString())));
}
