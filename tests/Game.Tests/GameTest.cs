using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh launch of the game: new PlayerPrefs, the game's statics as at start, and
/// the scene built as the host builds it; it is then played with the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefsDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", prefsDir);
        PlayerPrefs.Reload();
        AppStore.AnswerPaidForTests = false;
        Debug.Output = Log.Add;
        ResetStatics();
    }

    /// <summary>Starts the game at a scene, after the PlayerPrefs the test has set up.</summary>
    protected void Launch(string scene = "menu")
    {
        Scenes.Start(scene);
    }

    protected void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    protected string Screen => Program.Screen();

    /// <summary>Menu, Play, the wheelchair, Start Drive, and the ramp landing: the player on foot in the city.</summary>
    protected void DriveIntoCity(string vehicle = "WheelChair")
    {
        Launch();
        Do("call MenuHandler.PlayButtonClick", "wait 0.5", "face " + vehicle, "call ThirdPersonController.StartDriveClick", "wait 1",
            "enter PlayerMove Ground", "wait 7");
    }

    /// <summary>Saved progress of a player past the help stages (coins and dino world).</summary>
    protected static void HelpDone()
    {
        foreach (string key in new[] { "OnlyCoins", "OnlyDinoCoins", "PlayerEnterdDinoZone" }) PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("Help", 2);
        PlayerPrefs.SetInt("FirstBonus", 1);
    }

    protected T Get<T>() where T : Component => (T)Program.Find(typeof(T).Name);

    /// <summary>The scene's script of that type, shown or not.</summary>
    protected static T Held<T>() where T : Component => Runtime.Live().SelectMany(g => g.GetComponents<T>()).First();

    protected static PlayerProgress Progress => AdsManager._PlayerprogressRef;

    /// <summary>The game's static fields as a launch leaves them, taken before any game code runs.</summary>
    static readonly List<(FieldInfo field, object value)> launchStatics = typeof(AdsManager).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t =>
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly);
        })
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null)))
        .ToList();

    static void ResetStatics()
    {
        foreach (var (field, value) in launchStatics)
            field.SetValue(null, value is Array a ? a.Clone() : value);
    }

    /// <summary>A test fails when the game logged an exception during its run, as Unity's console would show it.</summary>
    public void Dispose()
    {
        Runtime.Reset();
        Debug.Output = Console.WriteLine;
        if (Directory.Exists(prefsDir)) Directory.Delete(prefsDir, true);
        Assert.DoesNotContain(Log, line => System.Text.RegularExpressions.Regex.IsMatch(line, @"^Error: \w*Exception\b"));
    }
}
