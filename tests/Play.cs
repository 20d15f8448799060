using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, at the main menu, and drives it with the start's commands.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Program.Boot();
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    /// <summary>Clicks Play on the menu and runs the level's first frame; returns the player.</summary>
    protected static GameObject Level()
    {
        Run("click MainMenu.PlayGame", "1", "1");
        return Find("PlayerCharacter");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static void Put(GameObject go, float x, float y) => go.transform.position = new Vector3(x, y, 0);
    protected static GameObject[] Clones(string name) => Engine.Active().Where(g => g.name == name + "(Clone)").ToArray();

    protected static bool Playing(string sound) => SoundManager.Instance.sounds.First(s => s.name == sound).source.isPlaying;

    /// <summary>A serialized field that the scene sets and the scripts keep private.</summary>
    protected static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    protected static float Life(GameObject enemy) => Field<float>(enemy.GetComponent<EnemyTakeDamage>(), "currentLife");

    /// <summary>How many lines of the output so far hold the text.</summary>
    protected int Said(string text) => output.ToString().Split('\n').Count(l => l.Contains(text));
}
