/*
 * Builds a fresh player scene per test and collects all it prints: Play resets the engine, sends
 * its output to a new StringWriter, gives it a new temporary data folder, builds the player and
 * runs one frame, and Run feeds lines and returns the whole log. The state is static, so tests in
 * the assembly run one at a time.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The player's scene after its first frame, with what it printed.</summary>
static class Scene
{
    static StringWriter output;

    public static string Play(params string[] lines)
    {
        Engine.Reset();
        output = new StringWriter();
        Engine.Out = output;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Player.Build();
        Engine.Frame();
        return Run(lines);
    }

    /// <summary>Runs more lines; returns all printed so far.</summary>
    public static string Run(params string[] lines)
    {
        foreach (string line in lines)
            Player.Run(line);
        return output.ToString();
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Dg is the test component on Main Camera.
    /// </summary>
    public static test Dg => Get<test>("Main Camera");

    public static Image Icon(string weather)
    {
        return GameObject.Find("Weather_pos").transform.Find("Weather_Log" + weather).GetComponent<Image>();
    }

    public static int Count(string text, string pattern)
    {
        return Regex.Matches(text, pattern).Count;
    }
}
