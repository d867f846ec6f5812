// Plays the Unity player's part: each typed line becomes a tap, a key, time or a contact, and the
// screen is printed after it. Tests drive the game through the same commands.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Session
{
    /// <summary>A new start of the game: everything but the saved settings is forgotten, and MainMenu loads.</summary>
    public Session()
    {
        Host.Reset();
        Scenes.Register();
        Host.Load("MainMenu");
        Host.Frame();
    }

    /// <summary>Runs one command and returns what the devices printed, then the screen.</summary>
    public string Do(string line)
    {
        StringWriter output = new StringWriter();
        TextWriter before = Host.Output;
        Host.Output = output;
        int loads = Host.loads;
        try {
            Run(line.Trim());
            // A scene that a command loaded shows after its first frame, as the player draws it.
            if (Host.loads != loads) Host.Frame();
        }
        finally {
            Host.Output = before;
        }
        return output + Screen();
    }

    void Run(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0]) {
            case "click":
                Click(rest);
                break;
            case "key":
                Host.Press(rest);
                Host.Frame();
                break;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
                    Print("wait takes seconds, e.g. wait 0.5");
                }
                for (int i = 0; i < Math.Round(seconds / Host.FrameTime); i++) Host.Frame();
                break;
            case "collide":
            case "trigger":
                Contact(words[0], rest);
                break;
            case "look":
                foreach (GameObject g in Host.SceneObjects()) {
                    Sprite sprite = g.GetComponent<SpriteRenderer>()?.sprite ?? g.GetComponent<Image>()?.sprite;
                    Print(g.name + " " + (Vector2)g.transform.position + (sprite == null ? "" : " " + sprite.name));
                }
                break;
            default:
                Print("commands: click METHOD [ARG], key NAME, wait SECONDS, collide A B, trigger A B, look");
                break;
        }
    }

    // A tapped button: calls the public method on the first active script that has it.
    void Click(string rest)
    {
        string[] words = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            Print("click takes a method name");
            return;
        }
        object[] args = words.Length == 1 ? new object[0] : new object[] { int.TryParse(words[1], out int n) ? n : words[1] };
        foreach (GameObject g in Host.SceneObjects()) {
            foreach (Component c in Host.Components(g)) {
                MethodInfo m = c.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public, null, Array.ConvertAll(args, a => a.GetType()), null);
                if (m == null || m.DeclaringType.Assembly == typeof(Host).Assembly) continue;
                try {
                    m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
                catch (Exception e) {
                    Host.Report(e);
                }
                Host.Frame();
                return;
            }
        }
        Print("nothing on this screen answers " + rest);
    }

    // A is the first word, B the rest of the line.
    void Contact(string kind, string rest)
    {
        string[] names = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        GameObject a = names.Length == 2 ? GameObject.Find(names[0]) : null;
        GameObject b = names.Length == 2 ? GameObject.Find(names[1]) : null;
        if (a == null || b == null) {
            Print(kind + " takes two objects of the scene, e.g. " + kind + " Player Platform 1");
        }
        else if (kind == "collide" && a.GetComponent<Rigidbody2D>() == null) {
            Print(a.name + " has no body to land");
        }
        else {
            if (kind == "collide") Host.Collide(a, b);
            else Host.Trigger(a, b);
            Host.Frame();
        }
    }

    static void Print(string line) => Host.Output.WriteLine(line);

    /// <summary>The scene's name, then every active Text, Button and Image.</summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        foreach (GameObject g in Host.SceneObjects()) {
            Text text = g.GetComponent<Text>();
            Button button = g.GetComponent<Button>();
            if (text != null) screen.Append("  " + g.name + ": " + text.text.Replace(" \n", " ").Replace("\n", " ") + "\n");
            if (button != null) screen.Append("  [" + g.name + (button.interactable ? "" : ": off") + "]\n");
            else if (g.GetComponent<Image>() != null) screen.Append("  (" + g.name + ")\n");
        }
        return screen.ToString();
    }
}
