using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: no objects, the game's static state as at launch, empty
/// saved progress in a file of its own, and the scenes registered as the example registers them.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Engine.Reset();
        ResetStatics();
        PlayerPrefs.FilePath = prefsFile;
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.English;
        Debug.Quiet = true;
        Scenes.RegisterAll();
    }

    /// <summary>The stand-in logs what the game throws instead of throwing it: a test fails on any.</summary>
    public void Dispose()
    {
        List<Exception> thrown = Engine.Exceptions.ToList();
        Engine.Reset();
        File.Delete(prefsFile);
        Assert.Empty(thrown);
    }

    /// <summary>Loads scene 0 and runs until the game has gone on to "Menu".</summary>
    protected static void StartGame()
    {
        Application.LoadLevel(0);
        Engine.Frame();
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>The seconds a level's "mm:ss" clock shows.</summary>
    protected static int Seconds(string clock)
    {
        return (int)TimeSpan.Parse("00:" + clock).TotalSeconds;
    }

    protected static T Find<T>() where T : Component
    {
        return Resources.FindObjectsOfTypeAll<T>()[0];
    }

    /// <summary>The game's static fields as a new process has them, taken once before any test runs.</summary>
    static readonly List<(FieldInfo field, object value)> launchStatics = typeof(GeneralSettings).Assembly.GetTypes()
        .Where(type => !type.IsGenericTypeDefinition)
        .SelectMany(type =>
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        })
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .Select(field => (field, field.GetValue(null)))
        .ToList();

    /// <summary>The game keeps its state in static fields: put them back as a new process has them.</summary>
    static void ResetStatics()
    {
        foreach ((FieldInfo field, object value) in launchStatics)
        {
            field.SetValue(null, value);
        }
    }
}
