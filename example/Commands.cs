// The host's input and output: the player's touches and the physics engine's reports, typed one command a line,
// and what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Number of frames a swipe is spread over; at 60 frames a second, a swipe lasts 5/60 s, about
    /// 0.083 s.
    /// </summary>
    const int SwipeFrames = 5;

    // A name with spaces goes in double quotes; a path such as "Car/Front" picks one of several objects of a name.
    public static void Run(string line)
    {
        // A quoted run is taken without its quotes, and any other run of non-blank characters is
        // one word, so tap "Main Camera" gives ["tap", "Main Camera"]. A blank line gives no words
        // and reaches the null case. A missing word indexes past the array, and a malformed number
        // throws FormatException; Program.cs catches both and prints "bad command".
        var words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // Host.Run rounds the seconds to whole 1/60 s frames, so "wait 0.5" runs 30
                // frames.
                Host.Run(Number(words[1]));
                break;
            case "tap":
                // Send returns false when no active object has the name, so the release is sent
                // only after the press reached an object.
                if (Host.Send(words[1], "OnMouseDown")) Host.Send(words[1], "OnMouseUp");
                else Missing(words[1]);
                break;
            case "swipe":
                Swipe(words[1], Number(words[2]), Number(words[3]));
                break;
            case "hit":
                Contact("OnCollisionEnter", words);
                break;
            case "stay":
                Contact("OnCollisionStay", words);
                break;
            case "part":
                Contact("OnCollisionExit", words);
                break;
            case "enter":
                Contact("OnTriggerEnter", words);
                break;
            case "leave":
                Contact("OnTriggerExit", words);
                break;
            case "screen":
                Host.SetScreen(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "online":
                // Any word other than "yes" turns the network off; pause below reads its word the
                // same way.
                Host.SetOnline(words[1] == "yes");
                break;
            case "pause":
                Pause(words[1] == "yes");
                break;
            case "show":
                // With a name, shows one object's state even if it is inactive; without one, shows
                // every visible text and the saved preferences.
                if (words.Length > 1) ShowObject(words[1]);
                else ShowScreen();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Missing(string name) => Console.WriteLine("no active object named " + name);

    // The mouse moves over several frames while held; its last move is seen only by the release, as in a flick.
    static void Swipe(string name, float dx, float dy)
    {
        if (!Host.Send(name, "OnMouseDown"))
        {
            Missing(name);
            return;
        }
        Host.Send(name, "OnMouseDrag");
        for (int i = 1; i <= SwipeFrames; i++)
        {
            // One frame passes before each move, so Update runs with the button held between
            // drags.
            Host.Run(1 / 60f);
            // Each frame moves one fifth of the distance from the current mouse position. For
            // "swipe X 100 0" from x 0, the first drag comes at 0, then drags at 20, 40, 60 and
            // 80, and the release at 100.
            Host.SetMouse(Input.mousePosition.x + dx / SwipeFrames, Input.mousePosition.y + dy / SwipeFrames);
            Host.Send(name, i < SwipeFrames ? "OnMouseDrag" : "OnMouseUp");
        }
    }

    // Going to the background loses the focus, then pauses; coming back resumes, then regains the focus.
    static void Pause(bool paused)
    {
        if (paused) Host.SendAll("OnApplicationFocus", false);
        Host.SendAll("OnApplicationPause", paused);
        if (!paused) Host.SendAll("OnApplicationFocus", true);
    }

    static void Contact(string message, string[] words)
    {
        // The order of the two names only changes which object's scripts hear the message first.
        if (!Host.Contact(message, words[1], words[2])) Console.WriteLine($"no contact: {words[1]} and {words[2]} must be active with enabled colliders");
    }

    static void ShowScreen()
    {
        foreach (var g in Host.Objects.Where(g => g.activeInHierarchy))
        {
            // A GUIText wins over a TextMesh on the same object, and a disabled GUIText hides the
            // line even when a TextMesh is present. A TextMesh has no enabled flag and always
            // shows.
            var text = g.GetComponent<GUIText>() is GUIText label ? (label.enabled ? label.text : null) : g.GetComponent<TextMesh>()?.text;
            if (text != null) Console.WriteLine($"{g.name}: {text}");
        }
        // Saved preferences are listed after the texts, whether or not any object displays them.
        foreach (var pref in Host.Prefs) Console.WriteLine($"PlayerPrefs {pref.Key} = {pref.Value}");
    }

    static void ShowObject(string name)
    {
        // Unlike tap and swipe, inactive objects are found too, so a hidden window can be
        // inspected; "shown" reports activeInHierarchy.
        var g = Host.Find(name, true);
        if (g == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        var animator = g.GetComponent<Animator>();
        var label = g.GetComponent<GUIText>();
        var camera = g.GetComponent<Camera>();
        var light = g.GetComponent<Light>();
        var audio = g.GetComponent<AudioSource>();
        // An Animator prints its enabled flag, its speed and every bool set so far, sorted by
        // name.
        Console.WriteLine($"{name}: active={g.activeSelf} shown={g.activeInHierarchy} position={g.transform.position} scale={g.transform.localScale} " +
            $"facing={g.transform.localEulerAngles}" + (animator == null ? "" : " animator: " + animator) +
            (label == null ? "" : $" text: \"{label.text}\" fontSize={label.fontSize}") +
            (camera == null ? "" : $" camera: fieldOfView={camera.fieldOfView}") +
            (light == null ? "" : $" light: intensity={light.intensity}") +
            (audio == null ? "" : $" audio: enabled={audio.enabled}"));
    }
}
