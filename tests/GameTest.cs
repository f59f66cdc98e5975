using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts the game afresh: no saves, the example's scene "Main" loaded, its first frames run
public abstract class GameTest
{
    protected GameTest()
    {
        // LANG=C makes the language English, so the expected texts are English.
        Environment.SetEnvironmentVariable("LANG", "C");
        Scenes.Register();
        // Cleared before the scene loads, because SimpleSave reads its state in Awake.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Main");
        Host.Run(0.5f);
    }

    // the next start: quit, then the scene loaded again with the saves kept
    protected static void Restart()
    {
        // Quit comes first so quit-time saves, such as SimpleSave's, are written before the scene
        // loads again.
        Host.Quit();
        SceneManager.LoadScene("Main");
        Host.Run(0.5f);
    }

    // clicks as the player does, half a second apart
    protected static void Click(params string[] paths)
    {
        foreach (string path in paths)
        {
            Host.Click("Canvas/" + path);
            Host.Run(0.5f);
        }
    }

    protected static void GetItem(string id)
    {
        Host.Type("Canvas/Game/PassWord/Input", id);
        Click("Game/PassWord/OK");
    }

    protected static bool Shown(string path) => Host.Find("Canvas/" + path) != null;
    protected static T Get<T>(string path) => Host.Find("Canvas/" + path).GetComponent<T>();
    protected static string Screen => Host.Screen();

    protected static string Log(Action act)
    {
        TextWriter was = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        // finally restores Console.Out even when act throws, so later output still reaches the
        // real console.
        try { act(); } finally { Console.SetOut(was); }
        return log.ToString();
    }
}
