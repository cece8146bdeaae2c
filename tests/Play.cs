using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine's statics and the prefs file, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example, as typed commands.</summary>
public abstract class Play
{
    StringWriter output;

    /// <summary>A first run of the program, with no prefs file; gives what it printed.</summary>
    protected string Run(params string[] commands)
    {
        File.Delete(PlayerPrefs.file);
        return Again(commands);
    }

    /// <summary>A new run of the program that keeps the prefs file.</summary>
    protected string Again(params string[] commands)
    {
        var statics = typeof(splash).Assembly.GetTypes().Where(t => t.Namespace == null)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
        foreach (var f in statics.Where(f => !f.IsInitOnly && !f.IsLiteral))
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        output = new StringWriter();
        Console.SetOut(output);
        Example.Start();
        More(commands);
        return output.ToString();
    }

    /// <summary>More commands in the same run; gives what they printed.</summary>
    protected string More(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var c in commands) Example.Run(c);
        Assert.DoesNotMatch("(?m)^error", output.ToString());
        return output.ToString().Substring(from);
    }

    protected static GameObject Named(string name) => Engine.scene.FirstOrDefault(o => o.name == name);
    protected static bool Shown(string name) => Named(name).activeInHierarchy;
    protected static T Part<T>(string name) => Named(name).GetComponent<T>();
}
