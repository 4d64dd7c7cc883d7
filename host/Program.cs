/*
 * Drives the game from text: each line of standard input that isn't blank is echoed with "> " and
 * handed to Command. Command turns it into a script call, a physics message, a facing change, a
 * swipe or a wait, then advances Runtime by a step or a timed run. A failing command prints "? "
 * with its message, and reading goes on. Find and Screen read the objects from Runtime.Live, and
 * player prefs are saved once input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game without Unity: builds scene "menu", runs frames, and takes the player's input
/// from standard input, one command a line (see README.md).
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Threads default to the invariant culture, so parsed numbers such as "0.3" in wait and
        // swipe use a dot as the decimal point.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Lines that are only whitespace, or that start with "#", are skipped without an echo,
            // so command scripts can hold comments.
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // An exception ends only this command; when HOST_TRACE is set to any value, the full
            // exception text is appended.
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("? " + e.Message + (Environment.GetEnvironmentVariable("HOST_TRACE") != null ? e.ToString() : "")); }
        }
        PlayerPrefs.Save();
    }

    public static void Command(string line)
    {
        // Words are split on spaces with empty ones dropped; w[0] is the verb, and a missing
        // operand surfaces as an index error printed by Main.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "call":
                string[] target = w[1].Split('.');
                Component c = Find(target[0]) ?? throw new ArgumentException("No active " + target[0]);
                if (!Runtime.HasMethod(c, target[1])) throw new ArgumentException(target[0] + " has no " + target[1]);
                // Every word after Type.Method is joined back into one string argument, so "call
                // Shop.Buy 3 x" passes "3 x"; with no further words the arguments are null.
                Runtime.Call(c, target[1], w.Length > 2 ? new object[] { string.Join(" ", w.Skip(2)) } : null);
                Runtime.Step();
                break;
            case "enter":
            case "exit":
            case "hit":
                // Physics reaches only objects whose colliders are on.
                Component receiver = Find(w[1], c => c.GetComponents<Collider>().Length == 0 || c.GetComponents<Collider>().Any(x => x.enabled))
                    ?? throw new ArgumentException("No active " + w[1]);
                // The other party is an object tagged w[2]. If there is none, a placeholder named
                // and tagged w[2] is made, and it gets a BoxCollider when it has no collider.
                GameObject other = GameObject.FindGameObjectWithTag(w[2]) ?? new GameObject(w[2]) { tag = w[2], isPlaceholder = true };
                Collider col = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
                // hit wraps the collider in a Collision for OnCollisionEnter; enter and exit pass
                // the collider itself.
                if (w[0] == "hit") Runtime.Call(receiver, "OnCollisionEnter", new object[] { new Collision(col) });
                else Runtime.Call(receiver, w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", new object[] { col });
                Runtime.Step();
                break;
            case "face":
                // face with no name clears Runtime.Faced; a name that no object has gets a
                // placeholder of that name.
                Runtime.Faced = w.Length < 2 ? null : GameObject.Find(w[1]) ?? new GameObject(w[1]) { isPlaceholder = true };
                Runtime.Step();
                break;
            case "swipe":
                // Four numbers are expected: start X Y, then end X Y. The swipe is followed by 0.3
                // s of frames.
                float[] p = w.Skip(1).Select(float.Parse).ToArray();
                Input.Swipe(new Vector2(p[0], p[1]), new Vector2(p[2], p[3]));
                Runtime.Run(0.3f);
                break;
            case "wait":
                Runtime.Run(float.Parse(w[1]));
                break;
            case "screen":
                Console.Write(Screen());
                break;
            default:
                throw new ArgumentException("Commands: call Type.Method [arg], enter|exit|hit Type Tag, face [Name], swipe X1 Y1 X2 Y2, wait S, screen");
        }
    }

    /// <summary>The active component of that type, as a Button's listener would reach it.</summary>
    public static Component Find(string type, Func<Component, bool> reachable = null)
        => Runtime.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(m => m.GetType().Name == type && m.enabled && (reachable == null || reachable(m)));

    /// <summary>What the renderer would show, in text.</summary>
    public static string Screen()
    {
        var s = new System.Text.StringBuilder();
        s.AppendLine("scene: " + Runtime.ActiveScene);
        // Only enabled UI Text with nonempty text on objects active in hierarchy is shown;
        // newlines become spaces, so each text stays on one output line.
        foreach (Text t in Runtime.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>()).Where(t => t.enabled && t.text.Length > 0))
            s.AppendLine("  text " + t.name + ": " + t.text.Replace("\n", " "));
        foreach (TextMesh t in Runtime.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<TextMesh>()).Where(t => t.text.Length > 0))
            s.AppendLine("  text " + t.name + ": " + t.text.Replace("\n", " "));
        // Keys that no longer convert to true are left out; each other entry prints on or off with
        // the object's name.
        foreach (var pair in Runtime.SwitchedObjects.Where(p => (bool)p.Key))
            s.AppendLine("  " + (pair.Value ? "on  " : "off ") + pair.Key.name);
        return s.ToString();
    }
}
