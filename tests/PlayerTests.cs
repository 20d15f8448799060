/*
 * Plays the level with key and button commands and checks running, dash, jump, the two attacks,
 * the flute notes and their melody, damage and death, and the following camera. Expected values
 * include run speed 6, dash speed 15, jump speed 8 and a fast fall of -15.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void HorizontalAxisRunsAndTurnsThePlayer()
    {
        var player = Level();
        // The animator's bool parameters are read from its private dictionary with the base
        // class's reflection helper.
        var bools = Field<Dictionary<string, bool>>(player.GetComponent<Animator>(), "bools");
        Run("10 RightArrow");
        Assert.Equal(6f, player.GetComponent<Rigidbody>().velocity.x);
        Assert.True(player.transform.position.x > 1);
        Assert.True(bools["Running"]);
        Run("LeftArrow");
        Assert.Equal(-1f, player.transform.localScale.x);
        // Right here comes from rotation alone, so -1 needs the shooting point or a parent to be
        // turned, not just the flipped scale.
        Assert.Equal(-1f, Find("ShootingPoint").transform.right.x, 3);
        Run("1");
        Assert.False(bools["Running"]);
    }

    [Fact]
    public void DashGoesLevelForItsDurationThenCoolsDown()
    {
        var player = Level();
        var dash = player.GetComponent<PlayerDashController>();
        Run("Dash");
        Assert.True(dash.isDashing);
        Assert.Equal(15f, player.GetComponent<Rigidbody>().velocity.x);
        Assert.Equal(1, Said("[audio] play PlayerDash"));
        Assert.Equal(1, Said("PlayerCharacter: Roll"));
        Run("10");
        Assert.False(dash.isDashing);
        Assert.False(dash.canDash);
        // Ten steps at dash speed carry the player past x 2.5 with the height held at 0.
        Assert.True(player.transform.position.x > 2.5f);
        Assert.Equal(0f, player.transform.position.y, 2);
        Run("25");
        Assert.True(dash.canDash);
    }

    [Fact]
    public void JumpLeavesOnlyTheGroundAndDownArrowFallsFasterOnlyInTheAir()
    {
        var player = Level();
        var rb = player.GetComponent<Rigidbody>();
        Run("DownArrow");
        // On the ground Down must not start a fast fall.
        Assert.True(rb.velocity.y > -1);
        Run("Jump");
        Assert.Equal(8f, rb.velocity.y);
        Run("10", "Jump");
        // A second Jump in the air gives no new 8; the rise has slowed and the player is over 1
        // unit up.
        Assert.True(rb.velocity.y < 8 && player.transform.position.y > 1);
        Run("DownArrow");
        Assert.Equal(-15f, rb.velocity.y);
        Run("30");
        Assert.Equal(0f, player.transform.position.y, 3);
    }

    [Fact]
    public void Fire1AlternatesTheAttacksAndTheBladeStrikes()
    {
        var player = Level();
        var crab = Find("CrabWITHOUTShell");
        Put(player, crab.transform.position.x - 1.5f, 0);
        Run("Fire1", "1");
        Assert.Equal(1, Said("PlayerCharacter: Attack"));
        Assert.Equal(1, Said("[audio] play PlayerAttack"));
        Assert.Equal(20f, Life(crab));
        Run("15", "Fire1");
        Assert.Equal(1, Said("PlayerCharacter: Attack2"));
        Run("Fire1");
        // Said matches substrings, so this 2 is the first Attack line plus the Attack2 line; the
        // Fire1 just before adds none.
        Assert.Equal(2, Said("PlayerCharacter: Attack"));
    }

    [Fact]
    public void NotesColourTheUiTintTheEnvironmentAndFade()
    {
        Level();
        var notes = Object.FindObjectOfType<UIBar>().Notes;
        var mat = Object.FindObjectOfType<EnviromentMusicChange>().mat;
        Run("A");
        Assert.Equal(Color.red, notes[0].color);
        Assert.True(Playing("RedNote"));
        Assert.Equal(1, Said("PlayerCharacter: PlayFlute"));
        Assert.Equal((1f, 0f, 0f), (mat.GetFloat("_MaterialRed"), mat.GetFloat("_MaterialGreen"), mat.GetFloat("_MaterialSkyblue")));
        // The time value is near 1 right after a note and fades to 0 within 50 steps.
        Assert.True(mat.GetFloat("_MaterialTime") > 0.9f);
        Run("50");
        Assert.Equal(0f, mat.GetFloat("_MaterialTime"));
        Run("S");
        Assert.Equal(Color.blue, notes[1].color);
        Assert.Equal((0f, 0f, 1f), (mat.GetFloat("_MaterialRed"), mat.GetFloat("_MaterialGreen"), mat.GetFloat("_MaterialSkyblue")));
        Run("D");
        Assert.True(Playing("GreenNote"));
        Assert.Equal((0f, 1f, 0f), (mat.GetFloat("_MaterialRed"), mat.GetFloat("_MaterialGreen"), mat.GetFloat("_MaterialSkyblue")));
        Assert.All(notes, n => Assert.Equal(Color.white, n.color));
    }

    [Fact]
    public void AMelodyMatchesOnlyInOrderAndAMissIsDiscarded()
    {
        var player = Level();
        Run("A", "D", "S");
        // A, D, S is out of order, so the selection is emptied and no bubbles appear; A, S, D then
        // spawns three.
        Assert.Empty(player.GetComponent<MuiscPower>().selectedNotes);
        Run("1");
        Assert.Empty(Clones("Bubble"));
        Assert.Equal(0, Said("MUS_"));
        Run("A", "S", "D", "1");
        Assert.Equal(3, Clones("Bubble").Length);
    }

    [Fact]
    public void HitsLowerLifeAndTheBarAndDeathPlaysOnceStopsInputAndLoadsTheMenu()
    {
        var player = Level();
        var life = player.GetComponent<PlayerTakeDamage>();
        var bar = Object.FindObjectOfType<UIBar>().HealthBar;
        var crab = Find("CrabWITHOUTShell");
        life.currentLife = 10;
        Put(player, crab.transform.position.x - 1.5f, 0);
        Run("10");
        // From 10 life in the crab's reach, 10 steps bring life and bar to 0.
        Assert.Equal(0f, life.currentLife);
        Assert.Equal(0f, bar.fillAmount);
        life.TakeDamage(5);
        // A further hit at zero life logs Death no second time.
        Assert.Equal(1, Said("PlayerCharacter: Death"));
        float x = player.transform.position.x;
        Run("20 RightArrow");
        Assert.Equal(x, player.transform.position.x);
        Run("150");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CameraFollowsThePlayerAtItsOffset()
    {
        var player = Level();
        Run("30 RightArrow");
        var camera = Object.FindObjectOfType<CameraShake>();
        // Exact equality: the camera keeps its offset with no lag.
        Assert.Equal(player.transform.position + camera.offset, camera.transform.position);
    }
}
