// The player's typed commands: click PATH, key K, wait SECONDS, show [PATH], pause, resume, quit.
// Each is followed by one frame (wait runs its own frames).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static void Do(string line)
    {
        // At most two parts come back, the command and the rest, so a path with spaces stays
        // whole. A blank line gives no parts and is ignored.
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A command typed alone, such as show or pause, gets a null argument.
        string arg = words.Length > 1 ? words[1].Trim() : null;
        try
        {
            Run(words[0], arg);
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException)
        {
            // Reached for an unknown key name, a missing argument (ArgumentNullException is an
            // ArgumentException), a non-number or a bad [index] in a path. No frame runs then, and
            // any other exception passes on.
            Console.WriteLine("can't follow '" + line.Trim() + "': " + e.Message);
        }
    }

    static void Run(string command, string arg)
    {
        switch (command)
        {
            case "click":
                Click(arg);
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                break;
            case "wait":
                // The invariant culture makes the decimal point '.'. The loop runs one frame fewer
                // because the frame after the switch ends the count: with a step of 0.02, wait 0.1
                // gives 5 frames, four here and one after.
                int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.step);
                for (int i = 1; i < frames; i++) Engine.Frame();
                break;
            case "show":
                Show(arg);
                break;
            case "pause":
                Engine.Focus(false);
                break;
            case "resume":
                Engine.Focus(true);
                break;
            case "quit":
                Application.Quit();
                // Returns before the closing frame, as an unknown command does.
                return;
            default:
                Console.WriteLine("unknown command: " + command);
                return;
        }
        Engine.Frame();
    }

    // '/'-separated names from a scene root; Name[i] is the i-th (from 0) child of that name.
    public static GameObject Find(string path)
    {
        GameObject at = null;
        foreach (string part in path.Split('/'))
        {
            string name = part;
            int index = 0;
            int open = part.LastIndexOf('[');
            // open > 0 keeps a part that begins with '[' as a plain name. For Icon[12], open is 4
            // and the length is 8, so the index is 12.
            if (open > 0 && part.EndsWith("]"))
            {
                name = part.Substring(0, open);
                index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
            }
            GameObject found = null;
            // The first part is searched among the scene roots, and each later part among the
            // children of the last match.
            foreach (GameObject go in at == null ? Engine.roots : Children(at))
            {
                // index counts down only on name matches and goes negative after the hit, so the
                // Nth match, counted from 0, is kept. With no [i], the first match is kept.
                if (go.name == name && index-- == 0) found = go;
            }
            if (found == null) return null;
            at = found;
        }
        return at;
    }

    static System.Collections.Generic.List<GameObject> Children(GameObject go)
    {
        System.Collections.Generic.List<GameObject> list = new System.Collections.Generic.List<GameObject>();
        foreach (Transform child in go.transform) list.Add(child.gameObject);
        return list;
    }

    static void Click(string path)
    {
        GameObject go = path == null ? null : Find(path);
        if (go == null)
        {
            Console.WriteLine("no object at " + path);
        }
        else if (!go.activeInHierarchy)
        {
            Console.WriteLine(path + " is hidden");
        }
        else if (go.GetComponent<Button>() != null)
        {
            // Button is checked before Toggle. Invoking onClick directly runs its listeners
            // without looking at interactable.
            go.GetComponent<Button>().onClick.Invoke();
        }
        else if (go.GetComponent<Toggle>() != null)
        {
            // The toggle is flipped, not set, so clicking an icon that is on turns it off.
            go.GetComponent<Toggle>().isOn = !go.GetComponent<Toggle>().isOn;
        }
        else
        {
            Console.WriteLine(path + " has nothing to click");
        }
    }

    static void Show(string path)
    {
        if (path == null)
        {
            foreach (GameObject root in Engine.roots) Print(root, 0);
            return;
        }
        GameObject go = Find(path);
        if (go == null) Console.WriteLine("no object at " + path);
        else Print(go, 0);
    }

    static void Print(GameObject go, int depth)
    {
        // activeSelf is tested, so an inactive object and its whole subtree are left out, even
        // when it is the object asked for.
        if (!go.activeSelf) return;
        string line = new string(' ', depth * 2) + go.name;
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Toggle toggle = go.GetComponent<Toggle>();
        if (text != null) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
        // An unnamed sprite is shown by its texture size, as in sprite=300x250.
        if (image != null && image.sprite != null) line += " sprite=" + (image.sprite.name != string.Empty ? image.sprite.name : image.sprite.texture.width + "x" + image.sprite.texture.height);
        if (toggle != null) line += " isOn=" + toggle.isOn;
        Console.WriteLine(line);
        foreach (GameObject child in Children(go)) Print(child, depth + 1);
    }
}
