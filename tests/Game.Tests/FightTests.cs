/*
 * Drives Alphascene2 with simulated keys and frames and asserts on scene objects and the game's
 * static state: enemy attacks, coin drops, the health pickup, HUD gauges, death and continue,
 * checkpoints, pause, music, background tiles, hit effects and the tavern exit. Most tests build
 * on the base class's MeetBill, which leaves the player facing a striking Bill, and on KillBill
 * below. Each test starts from a fresh engine and restored static fields, so a test can set fields
 * such as hitPoints or Coins directly without affecting the others. Waits are given in seconds,
 * and the player walks 8 units a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Alphascene2: enemy attacks, pickups, the HUD, death, pause, music and effects.</summary>
public class FightTests : LevelSession
{
    /// <summary>Meets the next Bill and punches it three times; it dies a second later.</summary>
    static void KillBill()
    {
        // Three J taps 0.15 s apart land as one combo, which takes a Bill from full health to
        // below zero; the closing 1.2 s lets it be removed.
        MeetBill();
        for (int i = 0; i < 3; i++)
        {
            Tap("j");
            Run(0.15f);
        }
        Run(1.2f);
    }

    [Fact]
    public void J17_EnemyAttacks()
    {
        MeetBill();
        float hp = PlayerHealth.hitPoints;
        Engine.Frame();
        // A striking Bill costs the player 0.05 health on each frame of contact.
        Assert.Equal(hp - 0.05f, PlayerHealth.hitPoints, 3);
        Run(1.2f);
        KillBill();
        FSM_NTPaul paul = Find("FSM_NTPaulPrefab(Clone)").GetComponent<FSM_NTPaul>();
        Assert.Equal(FSM_NTPaul.Tila.Shoot, paul._tila);
        Assert.True(Logged("Active!"));

        // At 8 units a second this stops the player about 12 units left of Paul, close enough to
        // be shot at but not struck.
        Hold("d", (paul.transform.position.x - 12 - At("Player").x) / 8);
        PlayerHealth.hitPoints = 100;
        int shots = FSM_NTPaul.PaulLuotiLaskuri;
        // Waits at most 150 frames for Paul's bullet counter to change; the next assertions show
        // it has gone up by exactly one when the loop ends.
        for (int i = 0; i < 150 && FSM_NTPaul.PaulLuotiLaskuri == shots; i++) Engine.Frame();
        Assert.Equal(1, Count("FSM_NTPaulGunPrefab(Clone)"));
        Run(1.5f);
        Assert.True(PlayerHealth.hitPoints < 100);
        // Every bullet hit costs a multiple of 0.5 health, so the damage taken divides evenly by
        // 0.5.
        Assert.Equal(0f, (100 - PlayerHealth.hitPoints) % 0.5f, 3);
        Assert.InRange(Vector3.Distance(At("FSM_NTPaulGunPrefab(Clone)"), At("Player")), 5f, 15f);
        Run(0.4f);
        Assert.Equal(0, Count("FSM_NTPaulGunPrefab(Clone)"));
        Assert.Equal(shots + 1, FSM_NTPaul.PaulLuotiLaskuri);
        Run(0.2f);
        Assert.Equal(shots + 2, FSM_NTPaul.PaulLuotiLaskuri);

        // Paul stays in Shoot until his counter reaches 17, the same burst size as the boss; 3000
        // frames caps the wait.
        for (int i = 0; i < 3000 && paul._tila == FSM_NTPaul.Tila.Shoot; i++) Engine.Frame();
        Assert.Equal(17, FSM_NTPaul.PaulLuotiLaskuri);
        PlayerHealth.hitPoints = 100;
        Run(5f);
        Assert.Equal(FSM_NTPaul.Tila.Strike, paul._tila);
    }

    [Fact]
    public void J18_Coins()
    {
        KillBill();
        int coins = Count("Coin(Clone)");
        // A dead Bill drops between one and nine coins, and they are added to Coins only after
        // they are collected, within 3 s.
        Assert.InRange(coins, 1, 9);
        Assert.Equal(0, PlayerHealth.Coins);
        Run(3f);
        Assert.Equal(0, Count("Coin(Clone)"));
        Assert.Equal(coins, PlayerHealth.Coins);

        PlayerHealth.Coins = 47;
        Engine.Frame();
        // The wallet shows three digits, each as its own texture: 47 becomes 0, 4 and 7.
        Assert.Equal(new[] { "gui_money_0_uvw", "gui_money_4_uvw", "gui_money_7_uvw" },
            new[] { "Object001", "Object002", "Object003" }.Select(o => Find(o).renderer.material.mainTexture.name));
    }

    [Fact]
    public void J19_HealthPickup()
    {
        Load("Alphascene2");
        PlayerHealth.hitPoints = 50;
        Run(0.5f);
        // The pickup sits at (7, 1, 13), reached by holding W for 0.3 s from the start; it heals
        // 25 and disappears even when health is already full, with no healing past 100.
        Assert.Equal(new Vector3(7, 1, 13), At("HealthResource"));
        Hold("w", 0.3f);
        Run(1f);
        Assert.Null(Find("HealthResource"));
        Assert.Equal(75f, PlayerHealth.hitPoints);

        Load("Alphascene2");
        PlayerHealth.hitPoints = 100;
        Hold("w", 0.3f);
        Run(1f);
        Assert.Null(Find("HealthResource"));
        Assert.Equal(100f, PlayerHealth.hitPoints);
    }

    [Fact]
    public void J20_Hud()
    {
        Load("Alphascene2");
        Engine.Frame();
        AnimationState health = Find("gui_health").animation["all"];
        Assert.Equal(0f, health.time);
        PlayerHealth.hitPoints = 45;
        Attack.stamina = 45;
        Attack.hoyryVoima = 55;
        Engine.Frame();
        Assert.Equal(0.5f, health.time, 3);
        // Each gauge plays its animation at a time derived from a value: stamina 45 gives (100 −
        // 45) / 110 = 0.5, and power 55 also gives 0.5.
        Assert.Equal((100 - Attack.stamina) / 110, Find("gui_stamina").animation["all"].time, 3);
        Assert.Equal(0.5f, Find("gui_power").animation["all"].time, 3);
        Assert.Contains(Engine.Gui, g => g.Kind == "box" && g.Rect.x == 855 && g.Rect.y == 930);
    }

    /// <summary>Kills the player and waits for the die menu.</summary>
    static void Die()
    {
        // Health 0 marks the player dead within two frames; the die menu appears between 1.5 and
        // 1.7 s later and sets timeScale to 0.
        PlayerHealth.hitPoints = 0;
        Engine.Frame();
        Engine.Frame();
        Assert.True(PlayerHealth.dead);
        Assert.True(Attack.Animaatio.animation.IsPlaying("die"));
        Run(1.5f);
        Assert.Null(Find("DieMenu(Clone)"));
        Run(0.2f);
        Assert.NotNull(Find("DieMenu(Clone)"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void J21_DeathAndContinue()
    {
        Load("Alphascene2");
        // The two holds take the player into the wave zone, where the camera locks.
        Hold("d", 2.2f);
        Hold("d", 1.6f);
        Assert.True(Camera.stay);
        PlayerHealth.Coins = 5;
        Die();
        Engine.Click("Continue");
        Run(0.3f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("DieMenu(Clone)"));
        // Continue without a checkpoint restarts the level at (7, 0, 4) with 50 health and no
        // coins, enemies and the fight lock are gone, the wave and boss triggers are back, and the
        // player can walk normally at 8 units a second.
        Assert.Equal(50f, PlayerHealth.hitPoints);
        Assert.Equal(0, PlayerHealth.Coins);
        Near(new Vector3(7, 0, 4), At("Player"));
        Assert.False(Camera.stay);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Null(Find("Disabler(Clone)"));
        Assert.Null(Find("Takaeste(Clone)"));
        Assert.NotNull(Find("Triggeri"));
        Assert.NotNull(Find("BossTrigger"));
        Assert.Equal("kentta", Sound("Musiikki").clip.name);
        Hold("d", 1f);
        Assert.Equal(15f, At("Player").x, 1);
    }

    [Fact]
    public void J22_CheckPoint()
    {
        Load("Alphascene2");
        Engine.Frame();
        PlayerHealth.Coins = 7;
        Find("Player").transform.position = new Vector3(297, 0, 4);
        Hold("d", 0.5f);
        // Passing x 300 sets the checkpoint; continuing from there restores the coins held at that
        // moment (7, not the 2 held at death), removes the boss and its HUD, and leaves the first
        // wave's trigger gone.
        Assert.True(CheckPoint.Checkpoint);
        Assert.Equal(new Vector3(300, 0, 4), PlayerHealth.checkPointPosition);
        Find("Player").transform.position = new Vector3(557, 0, 4);
        Hold("d", 0.5f);
        Assert.NotNull(Find("FSM_HHBossPrefab(Clone)"));
        PlayerHealth.Coins = 2;
        Die();
        Engine.Click("Continue");
        Run(0.3f);
        Near(new Vector3(300, 0, 4), At("Player"));
        Assert.Equal(7, PlayerHealth.Coins);
        Assert.Null(Find("FSM_HHBossPrefab(Clone)"));
        Assert.Null(Find("gui_boss(Clone)"));
        Assert.Null(Find("Triggeri"));
        Assert.NotNull(Find("LastTriggerContainer(Clone)"));
        Assert.NotNull(Find("BossTrigger"));
        Assert.Equal("kentta", Sound("Musiikki").clip.name);
    }

    [Fact]
    public void J23_PauseMenu()
    {
        Load("Alphascene2");
        Engine.Frame();
        Tap("escape");
        Assert.Equal(0f, Time.timeScale);
        // After a second Escape exactly one pause menu exists; resume and exit both set timeScale
        // back to 1.
        Tap("escape");
        Assert.Equal(1, Count("PauseMenu(Clone)"));
        Engine.Click("resume");
        Run(0.3f);
        Assert.Equal(0, Count("PauseMenu(Clone)"));
        Assert.Equal(1f, Time.timeScale);
        Tap("escape");
        Engine.Click("exitToMainMenu");
        Run(0.3f);
        Assert.Equal("StartMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J25_Music()
    {
        Load("Alphascene2");
        Run(2.5f);
        AudioSource music = Sound("Musiikki");
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("kentta", music.clip.name);
        // The music field selects the track: 3 boss, 4 victory, 1 kentta, and 2 plays bossentry
        // first, with boss replacing it between 1.9 and 2.1 s later.
        Music.music = 3;
        Engine.Frame();
        Assert.Equal("boss", music.clip.name);
        Music.music = 2;
        Run(1.9f);
        Assert.Equal("bossentry", music.clip.name);
        Run(0.2f);
        Assert.Equal("boss", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        Music.music = 4;
        Engine.Frame();
        Assert.Equal("victory", music.clip.name);
        Music.music = 1;
        Engine.Frame();
        Assert.Equal("kentta", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
    }

    [Fact]
    public void J26_Background()
    {
        Load("Alphascene2");
        Engine.Frame();
        Assert.Equal("tausta1", Find("EtuAla1").renderer.material.mainTexture.name);
        float train = At("Juna").x;
        Hold("d", 3.1f);
        // Background tiles leap ahead as the player walks, so after 3.1 s EtuAla1 stands at 60
        // with a new texture, and walking back returns it to 0 with its first texture; the train
        // keeps moving left at 6 units a second.
        Assert.Equal(60f, At("EtuAla1").x);
        Assert.Equal("tausta3", Find("EtuAla1").renderer.material.mainTexture.name);
        Assert.Equal(train - 6 * 3.1f, At("Juna").x, 1);
        Hold("d", 3.8f);
        Assert.Equal(90f, At("EtuAla2").x);
        Assert.Equal("tausta4", Find("EtuAla2").renderer.material.mainTexture.name);
        Hold("a", 4.5f);
        Assert.Equal(30f, At("EtuAla2").x);
        Assert.Equal(0f, At("EtuAla1").x);
        Assert.Equal("tausta1", Find("EtuAla1").renderer.material.mainTexture.name);
    }

    [Fact]
    public void J27_HitEffects()
    {
        MeetBill();
        Tap("j");
        Run(0.15f);
        Transform sprite = Find("HitParticle(Clone)").transform;
        // A hit effect starts at zero scale, later shows one of five textures at a size above
        // zero, and is destroyed within 2.45 s, which is what makes the destroyed Transform test
        // as false.
        Assert.Equal(Vector3.zero, sprite.localScale);
        Run(1.1f);
        Assert.Contains(sprite.renderer.material.mainTexture.name, new[] { "aargh", "boom", "paf", "wham", "zap" });
        Assert.True(sprite.localScale.x > 0);
        Run(1.2f);
        Assert.False(sprite);

        Attack.hoyryVoima = 98;
        HoldJK(1.2f);
        Assert.NotNull(Find("MustaTausta(Clone)"));
        // The super spawns a black backdrop and Pow sprites, each with one of three textures; the
        // sprites are gone 0.4 s later and the backdrop within another 1.5 s.
        Assert.All(Engine.Objects.Where(o => o.name == "Pow(Clone)"),
            p => Assert.Contains(p.renderer.material.mainTexture.name, new[] { "patk", "muks", "klops" }));
        Run(0.4f);
        Assert.Equal(0, Count("Pow(Clone)"));
        Run(1.5f);
        Assert.Null(Find("MustaTausta(Clone)"));
    }

    [Fact]
    public void J28_TavernEntrance()
    {
        Load("Alphascene2");
        // Walking left from the start for 0.7 s reaches the tavern door and loads kapakka.
        Hold("a", 0.7f);
        Engine.Frame();
        Assert.Equal("kapakka", Application.loadedLevelName);
    }
}
