using System.IO;
using UnityEngine;

/// <summary>
/// Each test starts from an empty world with the game's own statics cleared, as a fresh start or a
/// level load's Messenger.Cleanup would leave them, and reads the console for the sounds started.
/// </summary>
public abstract class Game
{
    readonly StringWriter console = new StringWriter();

    protected Game()
    {
        Engine.Reset();
        Messenger.Cleanup();
        LevelManager.isGameCompleted = false;
        LevelManager.isInvertedCameraRotation = false;
        StartCamera.cinematicPlaying = false;
        LoadingScreenController.isUsingController = false;
        LoadingScreenController.isLoadingScreen = false;
        System.Console.SetOut(console);
    }

    /// <summary>What the game wrote to the console since the last call.</summary>
    protected string Log()
    {
        string text = console.ToString();
        console.GetStringBuilder().Clear();
        return text;
    }

    protected static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step();
    }

    /// <summary>Registers a scene built by build and loads it.</summary>
    protected static void Load(string name, System.Action build)
    {
        Engine.AddScene(name, build);
        Application.LoadLevel(name);
    }
}
