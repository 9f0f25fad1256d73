// The start: plays the game as the Unity player would, with typed commands (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        WWW.server = new AdsServer().Answer;
        Engine.LoadScene("SceneSelect");
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Commands.Do(line);
        }
        if (!Engine.quit) Application.Quit();
    }
}
