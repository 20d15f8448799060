/*
 * Drives the level through the start's commands and checks the crab, the lionfish, the final boss
 * and the level music by positions, life values, sound states and counted output lines. Each test
 * first calls Level for the player, places it with Put relative to an enemy found by name, then
 * advances the game by numbers of steps before asserting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void CrabSeesThePlayerAheadChasesAttacksAndItsClawsHurt()
    {
        var player = Level();
        var crab = Find("CrabWITHOUTShell");
        // The crab faces negative x, as the next test asserts, so 4 units to its left is straight
        // ahead of it on its floor.
        Put(player, crab.transform.position.x - 4, 0);
        Run("1");
        Assert.True(crab.GetComponent<CrabDetectPlayer>().PlayerDetected());
        Run("60");
        Assert.True(Vector3.Distance(crab.transform.position, player.transform.position) <= 1.5f);
        Assert.True(Said("CrabWITHOUTShell: Attack") >= 1);
        Assert.Equal(1, Said("[audio] play CrabAttack"));
        Assert.Equal(90f, player.GetComponent<PlayerTakeDamage>().currentLife);
        // Staying in reach, the sound comes with each attack, not again while one plays.
        Run("100");
        Assert.Equal(Said("CrabWITHOUTShell: Attack"), Said("[audio] play CrabAttack"));
    }

    [Fact]
    public void CrabSeesOnlyStraightAhead()
    {
        var player = Level();
        var crab = Find("CrabWITHOUTShell");
        Assert.True(crab.transform.forward.x < 0);
        Put(player, crab.transform.position.x + 3, 0);
        Assert.False(crab.GetComponent<CrabDetectPlayer>().PlayerDetected());
        // Ahead of the crab but 3 units higher: being in front is not enough, the player must also
        // be level with it.
        Put(player, crab.transform.position.x - 3, 3);
        Assert.False(crab.GetComponent<CrabDetectPlayer>().PlayerDetected());
    }

    [Fact]
    public void CrabPatrolTurnsAtTheWallAndAtTheLedge()
    {
        Level();
        var crab = Find("CrabWITHOUTShell").transform;
        float least = crab.position.x, most = crab.position.x;
        // The least and most x over 600 single steps are the patrol's two turning points.
        for (int i = 0; i < 600; i++)
        {
            Run("1");
            least = System.Math.Min(least, crab.position.x);
            most = System.Math.Max(most, crab.position.x);
        }
        Assert.InRange(least, 11.5f, 13);
        Assert.InRange(most, 22, 24);
        Assert.Equal(0f, crab.position.y);
    }

    [Fact]
    public void LionfishSeesThePlayerFacesThemAndItsSpineHurtsOnce()
    {
        var player = Level();
        var fish = Find("Lionfish");
        Put(player, fish.transform.position.x - 4, -2);
        Run("1");
        Assert.True(fish.transform.forward.x < 0);
        Run("55");
        // 25 steps after appearing, the one spine has hit once for 10 life and is gone, and 90
        // life shows as a 0.9 fill.
        Assert.Single(Clones("Spine"));
        Run("25");
        Assert.Equal(90f, player.GetComponent<PlayerTakeDamage>().currentLife);
        Assert.Equal(0.9f, Object.FindObjectOfType<UIBar>().HealthBar.fillAmount, 3);
        Assert.Empty(Clones("Spine"));
    }

    [Fact]
    public void LionfishGoesRoundItsPointsAndBackToTheFirst()
    {
        Level();
        var fish = Find("Lionfish").transform;
        var visits = new List<float>();
        for (int i = 0; i < 600; i++)
        {
            Run("1");
            // A point counts within 0.15 units and is recorded only when it differs from the last
            // entry, so lingering near a point adds it once.
            foreach (var x in new[] { 44f, 52f })
                if (System.Math.Abs(fish.position.x - x) < 0.15f && (visits.Count == 0 || visits[^1] != x)) visits.Add(x);
        }
        Assert.Equal(new[] { 44f, 52f, 44f }, visits.GetRange(0, 3));
    }

    [Fact]
    public void EnemiesDieAtZeroLifeAndTheBossGoesBackToTheMenu()
    {
        var player = Level();
        var crab = Find("CrabWITHOUTShell");
        // In blade reach 1.5 units to the crab's left; two strikes 15 steps apart bring its life
        // to 0.
        Put(player, crab.transform.position.x - 1.5f, 0);
        Run("Fire1", "15", "Fire1", "1");
        Assert.Equal(0f, Life(crab));
        Assert.Equal(1, Said("CrabWITHOUTShell: Death"));
        Assert.True(Playing("CrabDeath"));
        // A strike on the dying crab doesn't kill it again.
        Run("15", "Fire1", "1");
        Assert.Equal(1, Said("CrabWITHOUTShell: Death"));
        Run("100");
        Assert.Null(Find("CrabWITHOUTShell"));

        // x 59, y -2 is inside the boss arena.
        Put(player, 59, -2);
        Run("1");
        var boss = Find("FinalBossCrab");
        // The boss may move between strikes, so the player is put back beside it before each of
        // the five.
        for (int hit = 0; hit < 5; hit++)
        {
            Put(player, boss.transform.position.x - 1.5f, -2);
            Run("Fire1", "15");
        }
        Assert.Equal(1, Said("FinalBossCrab: Death"));
        Assert.True(Playing("BossDeath"));
        Run("140");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelTracksLoopUntilTheArenaThenTheBossTracksPlayAndTheBossAppears()
    {
        var player = Level();
        var ost = Object.FindObjectOfType<OSTLoop>();
        Assert.True(ost.audioSource1.isPlaying);
        Assert.Null(Find("FinalBossCrab"));
        Run("610");
        Assert.True(ost.audioSource2.isPlaying && !ost.audioSource1.isPlaying);
        Put(player, 59, -2);
        Run("1");
        Assert.False(ost.audioSource2.isPlaying);
        Assert.True(ost.audioSource3Boss.isPlaying);
        Assert.NotNull(Find("FinalBossCrab"));
        Run("160");
        Assert.True(ost.audioSource4Boss.isPlaying && !ost.audioSource3Boss.isPlaying);
    }

    [Fact]
    public void EnteringTheArenaDuringTheFirstLevelTrackStartsNoSecond()
    {
        var player = Level();
        var ost = Object.FindObjectOfType<OSTLoop>();
        // Entering after 10 steps, while the first level track plays: the boss track starts and
        // the second level track must not.
        Put(player, 59, -2);
        Run("10");
        Assert.True(ost.audioSource3Boss.isPlaying);
        Assert.False(ost.audioSource2.isPlaying);
    }
}
