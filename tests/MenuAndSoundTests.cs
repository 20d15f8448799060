/*
 * Checks the main menu's buttons and the two managers that outlive scene loads, GameManager and
 * SoundManager, through click commands, the active scene and the sound sources' play state. Each
 * test begins at the main menu that the base class boots.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuAndSoundTests : Play
{
    [Fact]
    public void MainMenuTogglesPanelsQuitsAndPlays()
    {
        var menu = Object.FindObjectOfType<MainMenu>();
        Run("click MainMenu.ShowCredits");
        Assert.True(menu.CreditsMenu.activeInHierarchy && !menu.Main.activeInHierarchy);
        Run("click MainMenu.ShowMain");
        Assert.True(menu.Main.activeInHierarchy && !menu.CreditsMenu.activeInHierarchy);
        bool quit = false;
        // Quitting is detected only through the Application.quitting event that the click must
        // raise.
        Application.quitting += () => quit = true;
        Run("click MainMenu.QuitGame");
        Assert.True(quit);

        // A fresh boot returns to the main menu before Play is clicked.
        Program.Boot();
        Run("click MainMenu.PlayGame", "1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void GameManagerSurvivesLoadsAndSwitchesTracks()
    {
        var manager = GameManager.Instance;
        Assert.True(Playing("MenuMusic"));
        Run("click GameManager.StartGame", "1");
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.False(Playing("MenuMusic"));
        Assert.True(Playing("InGameMusic"));

        Run("click GameManager.LoadMainMenu", "2");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.False(Playing("InGameMusic"));
        Assert.True(Playing("MenuMusic"));
        // The menu scene is rebuilt on load, yet the first manager stays the instance and exactly
        // one object of each manager is active.
        Assert.Same(manager, GameManager.Instance);
        Assert.Single(Engine.Active(), g => g.name == "GameManager");
        Assert.Single(Engine.Active(), g => g.name == "SoundManager");
    }

    [Fact]
    public void SoundManagerGivesEachSoundItsOwnSourceAndPlaysByName()
    {
        var manager = SoundManager.Instance;
        // As many distinct sources as sounds means no two sounds share a source.
        Assert.Equal(manager.sounds.Length, manager.sounds.Select(s => s.source).Distinct().Count());
        Assert.All(manager.sounds, s => Assert.True(s.source.clip == s.clip && s.source.volume == s.volume
            && s.source.pitch == s.pitch && s.source.loop == s.loop));
        manager.Play("CrabDeath");
        Assert.True(Playing("CrabDeath"));
        manager.Stop("CrabDeath");
        Assert.False(Playing("CrabDeath"));
        Run("click MainMenu.PlayGame", "1");
        Assert.Same(manager, SoundManager.Instance);
        Assert.True(manager.gameObject.activeInHierarchy);
    }

    [Fact]
    public void SoundManagerWarnsOnAnUnknownNameAndDoesNotRestartAPlayingSound()
    {
        SoundManager.Instance.Play("Missing");
        SoundManager.Instance.Stop("Missing");
        // One warning for the Play and one for the Stop.
        Assert.Equal(2, Said("[warning] SoundManager: Sound not found with name: Missing"));
        SoundManager.Instance.Play("CrabDeath");
        SoundManager.Instance.Play("CrabDeath");
        // The second Play on a sound that is still playing adds no audio line.
        Assert.Equal(1, Said("[audio] play CrabDeath"));
    }
}
