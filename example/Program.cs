/*
 * Builds the game scene, then reads commands from standard input until end of input or "quit".
 * "press" runs frames while input is held, and "wait" runs them without input. "send" calls a
 * method by name on an object found by path, and "texts" prints every Text with its full hierarchy
 * path.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Builds the game scene, then runs frames on typed commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Load();
        Console.WriteLine("Commands: press SECONDS | wait SECONDS | send PATH METHOD [ARG] | texts | quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "press":
                    // Input is held only for the duration of this Run and released afterwards. A
                    // missing or non-numeric seconds argument throws.
                    Engine.Hold(true);
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    Engine.Hold(false);
                    break;
                case "wait":
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "send":
                    var target = GameObject.Find(words[1]);
                    if (target == null)
                    {
                        Console.WriteLine("No active object at " + words[1]);
                    }
                    else
                    {
                        // The fourth word, when present, is passed as a string argument.
                        target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    }
                    break;
                case "texts":
                    foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
                    {
                        var path = text.gameObject.name;
                        // Climbs the parents to build a path such as "Canvas/GameHUD/Score".
                        for (var t = text.transform.parent; t != null; t = t.parent)
                        {
                            path = t.gameObject.name + "/" + path;
                        }
                        Console.WriteLine(path + ": " + text.text);
                    }
                    break;
                case "quit":
                    return;
            }
        }
    }
}
