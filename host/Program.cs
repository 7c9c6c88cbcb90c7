// The start: registers the scenes, loads the first one, runs frames and takes typed commands from stdin.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public const float FRAME = 1f / 60f;

    public static void Main()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.LOADER);
        Engine.Step(FRAME);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "quit": return;
                case "frames": Engine.Run(int.TryParse(arg, out int n) ? n : 1, FRAME); break;
                case "tap": Console.WriteLine(Commands.Tap(arg) ? "tapped " + arg : "no active object " + arg); break;
                case "hold": Console.WriteLine(Commands.Press(arg, true) ? "holding " + arg : "no active object " + arg); break;
                case "release": Console.WriteLine(Commands.Press(arg, false) ? "released " + arg : "no active object " + arg); break;
                case "back": Commands.Back(); break;
                case "screen": Console.WriteLine(Commands.Screen()); break;
                default: Console.WriteLine("commands: frames N, tap NAME, hold NAME, release NAME, back, screen, quit"); break;
            }
        }
    }
}

public static class Commands
{
    // Clicks the active object of that name: its Button, or its pointer handlers.
    public static bool Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) return false;
        Button button = go.GetComponent<Button>();
        if (button != null) { if (button.interactable) button.onClick.Invoke(); return true; }
        var data = new PointerEventData { pointerPress = go };
        foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
        return true;
    }

    public static bool Press(string name, bool down)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) return false;
        var data = new PointerEventData { pointerPress = go };
        if (down) foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        else foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        var element = go.GetComponent<InteractiveElementButton>();
        if (element != null) { if (down) element.OnDown(); else element.OnUp(); }
        return true;
    }

    // The hardware back key: pressed for one frame.
    public static void Back()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Step(Program.FRAME);
        Input.ReleaseKey(KeyCode.Escape);
    }

    public static GameScreen ActiveScreen() => UnityEngine.Object.FindObjectsOfType<GameScreen>().FirstOrDefault(s => s.isActiveAndEnabled);

    public static string Screen()
    {
        GameScreen screen = ActiveScreen();
        var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => $"  {t.name}: {t.text}");
        UIController ui = UnityEngine.Object.FindObjectOfType<UIController>();
        string fade = ui != null && ui.FadePanelIsVisible() ? " (behind the fade panel)" : "";
        return "screen: " + (screen != null ? screen.name : "none") + fade + Environment.NewLine + string.Join(Environment.NewLine, texts);
    }
}
