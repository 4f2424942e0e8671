// Plays the host's part that Unity plays for a real build: registers the scenes, loads the menu
// and turns typed commands into input and frames of the Unity stand-in.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start()
    {
        Engine.scenes[(int)ExtraInfo.SCENE.Menu] = Scenes.Menu;
        Engine.scenes[(int)ExtraInfo.SCENE.Game] = Scenes.Game;
        Engine.quit = false;
        Application.LoadLevel((int)ExtraInfo.SCENE.Menu);
        // Runs six frames (0.1 × 60), so the menu is loaded and running before the first command
        // is read.
        Wait(0.1f);
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static void Wait(float seconds)
    {
        // One frame per 1/60 s, rounded: 0.1 gives 6 frames and 1/60 gives 1. A quit ends the loop
        // early.
        for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>Presses at one screen point and releases at another in the next frame.</summary>
    static void Stroke(Vector3 press, Vector3 release)
    {
        Input.Press(press);
        // Press and release fall in separate frames, so a script sees each one on its own.
        Engine.Frame();
        Input.Release(release);
        Engine.Frame();
    }

    public static void Do(string line)
    {
        // A blank line gives no command and prints nothing. All text after the first word stays
        // one argument.
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault(), arg = words.Length > 1 ? words[1].Trim() : null;
        // A bare tap and every swipe aim at the Character. A name with no active object leaves
        // target null, so the line is reported as unknown.
        var target = command == "tap" && arg != null ? Find(arg) : Find("Character");
        var point = target ? Camera.main.WorldToScreenPoint(target.transform.position) : Vector3.zero;
        if (command == "tap" && target)
            Stroke(point, point);
        else if (command == "swipe" && (arg == "left" || arg == "right") && target)
            Stroke(point, point + Vector3.right * (arg == "left" ? -100 : 100));
        else if (command == "key" && Enum.TryParse<KeyCode>(arg, out var key))
        {
            Input.Key(key);
            Engine.Frame();
        }
        else if (command == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            Wait(seconds);
        else if (command == "background" || command == "foreground")
            Engine.SendToAll("OnApplicationPause", command == "background");
        else if (command == "show")
            foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                var r = o.GetComponent<Renderer>();
                if (r && r.enabled)
                    Console.WriteLine($"  {o.name} {o.transform.position}: {(o.GetComponent<TextMesh>()?.text ?? ((SpriteRenderer)r).sprite?.name)}");
            }
        else if (command != null)
            Console.WriteLine("Unknown command or name: " + line);
    }
}
