using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh save folder, a reset engine, and the game's statics as a new
/// process has them.
/// </summary>
public abstract class World
{
    protected readonly string saveFolder;

    protected World()
    {
        saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
        Host.Reset();
        ResetStatics();
    }

    /// <summary>
    /// The game's static fields as they were before any test ran; the lists are copied on restore.
    /// </summary>
    static readonly (FieldInfo field, object value)[] initialStatics = typeof(PlayerData).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null)))
        .ToArray();

    static void ResetStatics()
    {
        foreach ((FieldInfo field, object value) in initialStatics)
        {
            field.SetValue(null, value is IList list ? Activator.CreateInstance(field.FieldType, list) : value);
        }
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Find<UnityEngine.UI.Text>(name).text;
    }
}
