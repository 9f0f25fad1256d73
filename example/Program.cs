// The start: plays the game as the Unity player would, with typed commands (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        StartGame(new AdsServer());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Commands.Do(line);
        }
        if (!Engine.quit) Application.Quit();
    }

    // The two scenes known, the ads server answering, SceneSelect loaded and its first frame run.
    public static void StartGame(AdsServer ads)
    {
        Scenes.Register();
        WWW.server = ads.Answer;
        Engine.LoadScene("SceneSelect");
        Engine.Frame();
    }
}
