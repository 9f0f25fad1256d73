using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays from a fresh start through example/'s own, with the ads server stand-in, its own
// PlayerPrefs file and the game's static catalogues empty.
public abstract class GameTest : IDisposable
{
    protected const string Tips = "Canvas/Ui003/Border/Tips/";
    protected const string Rig = "Canvas/Woman/ToyLayer_1/";
    protected AdsServer ads = new AdsServer();
    protected readonly List<string> log = new List<string>();
    protected readonly List<string> errors = new List<string>();
    /// <summary>
    /// Each test gets a new file name from a fresh Guid, so no test reads prefs that another one
    /// saved.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
        Application.logMessageReceived += Logged;
        Restart();
    }

    // A new run of the game: what PlayerPrefs saved stays.
    protected void Restart()
    {
        Engine.Reset();
        foreach (Type type in typeof(ManagerPlayer).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only static fields that are not readonly and hold an IList are cleared. A static
                // List<T> field is emptied, a static readonly one keeps its items, and a null
                // field is skipped.
                if (field.GetValue(null) is IList list && !field.IsInitOnly) list.Clear();
            }
        }
        Program.StartGame(ads);
    }

    // Story 1, past the start panel: the chapter screen and the wardrobe.
    protected void OpenGame()
    {
        Do("click Select/Button1", "click Canvas/Begin/In", "wait 0.5");
        Assert.False(Shown("Canvas/Begin"));
    }

    protected void Chapter(int chapter)
    {
        Do("click Canvas/Ui002/Chapter" + chapter, "click Canvas/Monolog/ButtonSkip");
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Do(line);
    }

    protected static GameObject Find(string path)
    {
        GameObject go = Commands.Find(path);
        Assert.True(go != null, "no object at " + path);
        return go;
    }

    protected static bool Shown(string path)
    {
        return Find(path).activeInHierarchy;
    }

    protected static string Icon(string kind, int index)
    {
        // For example, Icon("Kind", 2) gives Tips +
        // "Kind/ScrollRect/IconContainer/Icon(Clone)[2]": the name Instantiate gives a copy,
        // followed by an index.
        return Tips + kind + "/ScrollRect/IconContainer/Icon(Clone)[" + index + "]";
    }

    protected static List<GameObject> Icons(string kind)
    {
        List<GameObject> icons = new List<GameObject>();
        foreach (Transform item in Find(Tips + kind + "/ScrollRect/IconContainer").transform)
        {
            // This checks activeSelf, not activeInHierarchy, so an icon switched on under a hidden
            // container still counts.
            if (item.gameObject.activeSelf) icons.Add(item.gameObject);
        }
        return icons;
    }

    protected static bool Locked(GameObject icon)
    {
        return icon.transform.FindChild("LockButton").gameObject.activeSelf;
    }

    protected static bool Worn(string piece)
    {
        // The first node that holds a child of that name decides the result; a piece under none of
        // the nodes throws.
        foreach (string node in new[] { "Head/Bang", "Head/FaceWings", "Head/Hat", "Ontology/Coat_1", "Ontology/Shirt1_1", "Ontology/Bottoms", "Ontology/Socks", "Ontology/Shoes", "Ontology/Handheld", "Ontology/Necklace1", "Ontology/Dress_1" })
        {
            Transform found = Find(Rig + node).transform.FindChild(piece);
            if (found != null) return found.gameObject.activeSelf;
        }
        throw new ArgumentException("no rig piece " + piece);
    }

    void Logged(string condition, string stackTrace, LogType type)
    {
        log.Add(condition);
        // Exception messages land in both lists; other messages go only to log.
        if (type == LogType.Exception) errors.Add(condition);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Logged;
        WWW.server = null;
        File.Delete(prefs);
    }
}
