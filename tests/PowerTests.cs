/*
 * Exercises the player's three powers on a loaded level. Each test builds the level, drives input
 * and time through Run, then checks spawned clones, audio, enemy life and rigidbody motion. Put
 * places the player at a set distance from a chosen enemy before firing, so the shot is in range.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests : Play
{
    [Fact]
    public void ShellShockBreaksTheRockAndDamagesAndPushesAnEnemy()
    {
        var player = Level();
        Run("A", "S", "A");
        Assert.Equal(12f, Clones("Shell").Single().GetComponent<Rigidbody>().velocity.x);
        Assert.True(Playing("MUS_shellshock"));
        Run("40");
        Assert.Null(Find("Rock"));
        Assert.Empty(Clones("Shell"));

        var crab = Find("CrabWITHOUTShell");
        Put(player, crab.transform.position.x - 4, 0);
        Run("A", "S", "A");
        while (Clones("Shell").Length > 0) Run("1");
        Assert.Equal(30f, Life(crab));
        Assert.True(crab.GetComponent<Rigidbody>().velocity.x > 0);
    }

    [Fact]
    public void ShellShockBonusHitsTheShelledCrabAndTheBoss()
    {
        var player = Level();
        var crab = Find("CrabWITHShell");
        Put(player, crab.transform.position.x - 4, -1);
        Run("A", "S", "A");
        while (Clones("Shell").Length > 0) Run("1");
        Assert.Equal(25f, Life(crab));

        Put(player, 59, -2);
        Run("1");
        var boss = Find("FinalBossCrab");
        Put(player, boss.transform.position.x - 4, -2);
        Run("A", "S", "A");
        while (Clones("Shell").Length > 0) Run("1");
        Assert.Equal(85f, Life(boss));
    }

    [Fact]
    public void BubbleTrapHomesOnTheClosestEnemyFromItsSpawnAndGoesAfterThreeSeconds()
    {
        Level();
        Run("250", "D", "S", "D", "1");
        var trap = Clones("TrapBubble").Single();
        var crab = Find("CrabWITHOUTShell").transform;
        float before = Vector3.Distance(trap.transform.position, crab.position);
        var start = trap.transform.position;
        Run("1");
        // Just after spawning, the trap has moved under 0.2 units, so it barely travels on its
        // first step.
        Assert.True(Vector3.Distance(start, trap.transform.position) < 0.2f);
        Run("50");
        // After more steps it must be over 3 units closer to the crab than at spawn, which shows
        // it homes on that crab.
        Assert.True(Vector3.Distance(trap.transform.position, crab.position) < before - 3);
        Run("100");
        Assert.Empty(Clones("TrapBubble"));
    }

    [Fact]
    public void BubbleCannonFiresAFanThatRecoloursDamagesAndPops()
    {
        var player = Level();
        var crab = Find("CrabWITHOUTShell");
        Put(player, crab.transform.position.x - 5, 0);
        Run("A", "S", "D");
        // Rounding to two decimals and sorting lets the fan compare against a fixed array whatever
        // order the bubbles spawned in.
        var ys = Clones("Bubble").Select(b => System.MathF.Round(b.GetComponent<Rigidbody>().velocity.y, 2)).OrderBy(y => y);
        Assert.Equal(new[] { -7.07f, 0f, 7.07f }, ys);
        var mat = Find("ShootingPoint").GetComponent<BubbleCannon>().mat;
        // Each of the three material properties must be exactly 0 or 1 after firing.
        Assert.All(new[] { "_0Amarrillo1Celeste", "_0Verde1Rojo", "_0AC1VR" }, p => Assert.Contains(mat.GetFloat(p), new[] { 0f, 1f }));
        Run("30");
        Assert.Equal(30f, Life(crab));
        // Fewer than three bubbles remain, so at least one has popped.
        Assert.True(Clones("Bubble").Length < 3);
    }
}
