using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes and commands, as the example does, and returns what they print.
/// </summary>
public static class Host
{
    static Host()
    {
        Scenes.Register();
    }

    public static string Run(params string[] commands) => Capture(() =>
    {
        foreach (string command in commands) Commands.Run(command);
    });

    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Loads a scene with nothing held, then seeds the random numbers before its first frame, so that
    /// what the previous scene still runs in the loading frame does not change the deal.
    /// </summary>
    public static string Start(string scene, int seed, params string[] commands)
    {
        Input.Reset();
        Run("scene " + scene, "seed " + seed);
        return Run(commands);
    }

    /// <summary>The screen position of an object under the main camera, as `show` prints it.</summary>
    public static string At(Component c)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(c.transform.position);
        return Math.Round(p.x) + " " + Math.Round(p.y);
    }

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static int Count(string output, string line) => output.Split('\n').Count(l => l.StartsWith(line));
}
