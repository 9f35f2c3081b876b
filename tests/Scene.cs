using System.IO;
using UnityEngine;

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
}
