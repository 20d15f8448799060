using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start. Does the host's part: builds the scenes, loads the menu, then reads one command a
/// line: "[N] [KEY ...]" runs N frames holding those keys and buttons, "click Type.Method" presses
/// a UI button, "#" starts a comment. After each command it prints one status line, which names the
/// enemies, the spawned objects and the breakable ones (layer 7).
/// </summary>
public static class Program
{
    static bool quit;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Boot();
        Console.WriteLine(Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            if (Run(line)) Console.WriteLine(Status());
    }

    /// <summary>A fresh start at the main menu, once its first frame has run.</summary>
    public static void Boot()
    {
        Engine.Reset();
        quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Runs one command; false for a blank line or a comment.</summary>
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return false;
        if (words[0] == "click")
        {
            var typeAndMethod = words[1].Split('.');
            var target = Engine.Active().Select(g => g.GetComponent(typeAndMethod[0])).First(c => c != null);
            target.GetType().GetMethod(typeAndMethod[1]).Invoke(target, null);
            return true;
        }
        bool counted = int.TryParse(words[0], out int frames);
        var keys = words.Skip(counted ? 1 : 0).ToArray();
        for (int i = 0; i < (counted ? frames : 1) && !quit; i++)
        {
            Input.Hold(keys);
            Engine.Frame();
        }
        return true;
    }

    static string Status()
    {
        var status = $"t={Time.time:0.00} scene={SceneManager.GetActiveScene().name}";
        var player = GameObject.Find("PlayerCharacter");
        var ui = UnityEngine.Object.FindObjectOfType<UIBar>();
        if (player != null)
            status += $" player={player.transform.position} life={player.GetComponent<PlayerTakeDamage>().currentLife:0.##}";
        if (ui != null)
            status += $" bar={ui.HealthBar.fillAmount:0.00} notes={string.Join(",", ui.Notes.Select(n => Name(n.color)))}";
        foreach (var g in Engine.Active().Where(g => g.CompareTag("Enemies") || g.IsClone || g.layer == 7))
            status += $" {g.name}={g.transform.position}";
        var menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
        if (menu != null)
            status += $" panel={(menu.Main.activeInHierarchy ? "Main" : "Credits")}";
        return status;
    }

    static string Name(Color c) =>
        c.Equals(Color.red) ? "red" : c.Equals(Color.green) ? "green" : c.Equals(Color.blue) ? "blue" : c.Equals(Color.white) ? "white" : "other";
}
