using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code, with the components and field values a scene would hold, in
/// build order: 0 MainMenu, 1 GameScene. The level runs to the right: rock, shell-less crab, step,
/// shelled crab, step, lionfish, arena gate, boss.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each value is used both as a GameObject layer and as a bit in a layer mask, as in 1 &lt;&lt;
    /// Enemies.
    /// </summary>
    const int Enemies = 6, Breakable = 7, Bubbles = 8;

    public static void Register()
    {
        // Registered in build order, so MainMenu is index 0 and GameScene index 1.
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("GameScene", GameScene);
    }

    static void MainMenu()
    {
        Add<GameManager>(Make("GameManager"));
        Add<SoundManager>(Make("SoundManager"), "sounds", new[]
        {
            Sound("MenuMusic", 60, true), Sound("InGameMusic", 90, true), Sound("PlayerDash", 0.3f),
            Sound("PlayerAttack", 0.3f), Sound("RedNote", 0.5f), Sound("BlueNote", 0.5f), Sound("GreenNote", 0.5f),
            Sound("CrabAttack", 0.5f), Sound("CrabDeath", 1), Sound("BossAttack", 0.8f), Sound("BossDeath", 2),
            Sound("MUS_shellshock", 1), Sound("MUS_bubbletrap", 1), Sound("MUS_bubblecannon", 1),
        });
        var canvas = Make("Canvas");
        var main = Make("Main", parent: canvas);
        var credits = Make("Credits", parent: canvas);
        // Credits starts hidden, and MainMenu gets both panels by reference.
        credits.SetActive(false);
        Add<MainMenu>(canvas, "Main", main, "CreditsMenu", credits);
    }

    static void GameScene()
    {
        // Bubble, trap and shell templates share the Bubbles layer, so their copies pass through
        // each other. The spine is on layer 0 and is left out of this rule.
        Physics.IgnoreLayerCollision(Bubbles, Bubbles);
        // Each floor's top is one unit below the last: 0 up to x 24, then -1 up to x 40, then -2
        // up to x 90. The actors placed below stand on these tops.
        Block("Floor1", -10, 24, -1, 0, "Floor");
        Block("Floor2", 24, 40, -2, -1, "Floor");
        Block("Floor3", 40, 90, -3, -2, "Floor");
        // Walls are half a unit thick and reach below the floor top they rise from; Wall1 spans y
        // -1 to 4 on a floor whose top is 0.
        Block("Wall1", 11, 11.5f, -1, 4, "Wall");
        Block("Wall2", 27, 27.5f, -2, 3, "Wall");
        Block("Wall3", 64, 64.5f, -3, 3, "Wall");
        Block("Wall4", 78, 78.5f, -3, 3, "Wall");
        // A centre of 0.75 with a height of 1.5 puts the rock's bottom at y 0, the top of Floor1.
        // Its Breakable layer puts it in the shell's explosion mask.
        Box(Make("Rock", 6, 0, layer: Breakable), 0.75f, new Vector3(1, 1.5f, 1));

        var bubbleMaterial = new Material { name = "Bubble" };
        var bubble = Prefab("Bubble", 0.4f);
        Add<Bubble>(bubble);
        Add<CannonDamageEnemies>(bubble, "DamageValue", 10f);
        var trap = Prefab("TrapBubble", 0.6f);
        Add<BubbleTrapBubble>(trap, "initialSpeed", 2f, "acceleration", 4f);
        var shell = Prefab("Shell", 0.5f, "BubbleShellShock");
        // The mask is 1 << 6 | 1 << 7 = 64 + 128 = 192, so the explosion finds only enemies and
        // breakables.
        Add<ShellShockBullet>(shell, "DamageValue", 10f, "explosionLayers", (LayerMask)(1 << Enemies | 1 << Breakable));
        var spine = Prefab("Spine", 0.3f, layer: 0);
        Add<LionfishProjectileMovement>(spine, "speed", 8f);
        Add<SpineHitsPlayer>(spine, "DamageValue", 10f);

        // Starts on Floor1: a box centre of 1 and a height of 2 put the bottom of the box at y 0.
        var player = Make("PlayerCharacter", 0, 0, tag: "Player");
        Add<Rigidbody>(player);
        Box(player, 1, new Vector3(0.8f, 2, 0.8f));
        // The feet trigger spans y -0.1 to 0.1 around the pivot, so it overlaps the floor top
        // while the player stands.
        Add<FloorDetection>(Box(Make("Feet", parent: player), 0, new Vector3(0.6f, 0.2f, 0.6f), true).gameObject);
        var blade = Make("Blade", 1, 1, parent: player);
        Add<PlayerStrikeEnemiesWithMelee>(Box(blade, 0, new Vector3(1.2f, 1.2f, 1), true).gameObject, "DamageValue", 20f);
        // Deactivated only after its collider and script are in place, so the blade starts off.
        blade.SetActive(false);
        var shootingPoint = Make("ShootingPoint", 1, 1, parent: player);
        Add<ShellShock>(shootingPoint, "shellShockPrefab", shell, "spawnPoint", shootingPoint.transform, "shellShockSpeed", 12f);
        Add<BubbleTrap>(shootingPoint, "bubbleTrapPrefab", trap, "spawnPoint", shootingPoint.transform, "bubbleTrapSpeed", 3f);
        Add<BubbleCannon>(shootingPoint, "bubblePrefab", bubble, "spawnPoint", shootingPoint.transform, "bulletSpeed", 10f, "mat", bubbleMaterial);
        Add<PlayerMovement>(player, "moveSpeed", 6f, "shootingPoint", shootingPoint);
        Add<PlayerJump>(player, "jumpSpeed", 8f, "fastFallSpeed", 15f);
        Add<PlayerDashController>(player, "dashSpeed", 15f, "dashDuration", 0.2f, "dashCooldown", 0.5f);
        Add<PlayerMeleeAttack>(player, "blade", blade, "attackTime", 0.2f);
        Add<MuiscPower>(player, "selectedNotes", new List<NotesEnum>());
        Add<Animator>(player);
        Add<PlayerAnimation>(player);
        Add<PlayerTakeDamage>(player);

        // The offset places the camera 2 units up and 10 units back along -z from the player.
        Add<CameraShake>(Make("Main Camera"), "player", player.transform, "offset", new Vector3(0, 2, -10), "canFollowPlayer", true);
        var ui = Make("UI");
        var health = Add<Image>(Make("HealthBar", parent: ui));
        var notes = new[] { Add<Image>(Make("Note1", parent: ui)), Add<Image>(Make("Note2", parent: ui)), Add<Image>(Make("Note3", parent: ui)) };
        Add<UIBar>(ui, "HealthBar", health, "Notes", notes);
        Add<EnviromentMusicChange>(Make("Environment"), "mat", new Material { name = "Environment" });

        // Each crab's y is the top of the floor under it: x 18 stands on Floor1 (top 0) and x 34
        // on Floor2 (top -1).
        Crab("CrabWITHOUTShell", 18, 0, "Armature_004_Crab_Attack", 40, 1, 10);
        Crab("CrabWITHShell", 34, -1, "Armature_001_Crab_Attack", 40, 1, 10);

        // The lionfish has no Rigidbody, so it stays where it is put. Its box spans y -1 to 0, one
        // unit above Floor3's top of -2.
        var lionfish = Make("Lionfish", 48, -1.5f, tag: "Enemies", layer: Enemies);
        Box(lionfish, 1, new Vector3(1, 1, 1));
        var shootPoint = Make("ShootPoint", 0, 1, parent: lionfish);
        // The patrol ends sit 4 units either side of the lionfish at x 48.
        var points = new List<Transform> { Make("PatrolPoint1", 44, -1.5f).transform, Make("PatrolPoint2", 52, -1.5f).transform };
        Add<LionfishMovement>(lionfish, "speed", 2f, "patrolPoints", points);
        Add<LionfishDetectPlayer>(lionfish, "detectRange", 8f);
        Add<LionfishAttack>(lionfish, "projectile", spine, "shootPoint", shootPoint.transform);
        Add<EnemyTakeDamage>(lionfish, "currentLife", 30f);
        var lionfishAnimator = Add<Animator>(lionfish);
        lionfishAnimator.AddClip("Attack", "Armature_002_Attack_Lionfish", 1, "Attack");
        lionfishAnimator.AddClip("Death", "Death", 1, "RemoveObject");

        // The boss's death clip outlasts the 3 s before the menu loads, so its coroutine finishes.
        var boss = Crab("FinalBossCrab", 71, -2, "Armature_003_Boss_Attack", 100, 4, 20);
        // The arena trigger spans x 58 to 60 and y -2 to 4. It lies past the lionfish's patrol and
        // before the boss at x 71.
        var gate = Make("BossArena", 59, -2);
        Box(gate, 3, new Vector3(2, 6, 4), true);
        // All four sources sit on the gate and are passed by field name. Level1 plays 12 s once
        // and Level2 60 s looping. Boss1 plays 3 s once and Boss2 60 s looping.
        Add<OSTLoop>(gate, "audioSource1", Track(gate, "Level1", 12, false), "audioSource2", Track(gate, "Level2", 60, true),
            "audioSource3Boss", Track(gate, "Boss1", 3, false), "audioSource4Boss", Track(gate, "Boss2", 60, true), "CrabBoss", boss);
    }

    static GameObject Crab(string name, float x, float y, string attackState, float life, float deathLength, float damage)
    {
        var crab = Make(name, x, y, tag: "Enemies", layer: Enemies);
        // A yaw of 90 turns local +z to world +x, so "ahead" below means toward +x; the feet sit
        // at world x + 0.8.
        crab.transform.rotation = Quaternion.Euler(0, 90, 0);
        Add<Rigidbody>(crab);
        Box(crab, 0.75f, new Vector3(1.2f, 1.5f, 1.2f));
        // Feet and claws stand ahead of the crab, along its forward axis.
        var feet = Make("Feet", parent: crab);
        feet.transform.localPosition = new Vector3(0, 0, 0.8f);
        // The feet box is 0.4 high and centred on its pivot, so it reaches 0.2 into the floor.
        Add<FloorDetection>(Box(feet, 0, new Vector3(0.2f, 0.4f, 0.2f), true).gameObject);
        var claws = Make("Claws", parent: crab);
        claws.transform.localPosition = new Vector3(0, 0.4f, 0.9f);
        Add<DealDamageToPlayer>(Box(claws, 0, new Vector3(0.8f, 0.6f, 0.8f), true).gameObject, "DamageValue", damage);
        Add<CrabMovement>(crab, "patrolSpeed", 2f, "chasePlayer", 3.5f);
        Add<CrabDetectPlayer>(crab, "detectRange", 6f);
        Add<CrabAttack>(crab, "attackRange", 1.5f);
        Add<EnemyTakeDamage>(crab, "currentLife", life);
        var animator = Add<Animator>(crab);
        animator.AddClip("Attack", attackState, 0.6f);
        animator.AddClip("Death", "Death", deathLength, "RemoveObject");
        return crab;
    }

    /// <summary>
    /// Clips are mono at 44100 Hz, so the sample count is seconds × 44100, truncated; 0.3 s gives
    /// 13230 samples.
    /// </summary>
    static Sound Sound(string name, float seconds, bool loop = false) => new Sound
    {
        name = name, clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false), volume = 1, pitch = 1, loop = loop
    };

    static AudioSource Track(GameObject owner, string name, float seconds, bool loop)
    {
        var source = Add<AudioSource>(owner);
        source.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        source.loop = loop;
        return source;
    }

    /// <summary>
    /// x and y are local to the parent, or world positions when there is none. z is always 0.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int layer = 0)
    {
        var go = new GameObject(name) { tag = tag, layer = layer };
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static void Block(string name, float left, float right, float bottom, float top, string tag)
    {
        // The pivot goes at the bottom centre. Floor1 (-10 to 24, -1 to 0) gives a pivot of (7,
        // -1), a centre height of 0.5 and a size of 34 × 1 × 4.
        Box(Make(name, (left + right) / 2, bottom, tag: tag), (top - bottom) / 2, new Vector3(right - left, top - bottom, 4));
    }

    /// <summary>A box whose bottom sits at the pivot when its centre height is half its size.</summary>
    static BoxCollider Box(GameObject go, float centerY, Vector3 size, bool trigger = false)
    {
        var box = Add<BoxCollider>(go);
        box.center = new Vector3(0, centerY, 0);
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>An inactive template: a Rigidbody without gravity, a trigger and, then, its scripts.</summary>
    static GameObject Prefab(string name, float size, string tag = "Untagged", int layer = Bubbles)
    {
        // Templates wait at y -50, below the lowest floor top of -3.
        var go = Make(name, 0, -50, tag: tag, layer: layer);
        Add<Rigidbody>(go).useGravity = false;
        Box(go, 0, new Vector3(size, size, size), true);
        go.SetActive(false);
        return go;
    }

    /// <summary>Adds a component and sets its serialized fields by name, as a scene file does.</summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        // The fields alternate name, value, so an odd count runs past the end. Names must match in
        // case. A private field of a base class is not found. An unknown name makes GetField
        // return null, and the SetValue call then throws.
        var component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                .SetValue(component, fields[i + 1]);
        return component;
    }
}
