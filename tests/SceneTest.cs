using System;
using System.IO;
using System.Text.RegularExpressions;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene afresh with cleared settings, and drives it as the example does:
/// frames, held input and messages to objects.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        HomePanel.autoStart = false;
        RateShareHelper.Rated = false;
        LocalizationManager.CurrentLanguage = "English";
        UnityEngine.Random.InitState(1);
        Engine.Hold(false);
        GameScene.Load();
    }

    protected static MainGameController Game { get { return MainGameController.Instance; } }

    /// <summary>The home screen once the ball has landed and the next platform is in place.</summary>
    protected static void Home() { Engine.Run(1.5f); }

    protected static void Play()
    {
        Home();
        Send("Canvas/HomePanel", "StartGame");
        Engine.Run(0.1f);
    }

    protected static void Jump(float hold, float after = 2)
    {
        Engine.Hold(true);
        Engine.Run(hold);
        Engine.Hold(false);
        Engine.Run(after);
    }

    /// <summary>An object by path from an active root, inactive ones included below it.</summary>
    protected static GameObject Obj(string path)
    {
        var parts = path.Split('/', 2);
        var root = GameObject.Find(parts[0]);
        return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
    }

    protected static string TextOf(string path) { return Obj(path).GetComponent<Text>().text; }
    protected static bool Active(string path) { return Obj(path).activeInHierarchy; }
    protected static void Send(string path, string method) { Obj(path).SendMessage(method); }
    protected int Logged(string line) { return Regex.Matches(log.ToString(), Regex.Escape(line)).Count; }
}
