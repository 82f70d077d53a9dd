/*
 * Builds every level in code by creating game objects, tagging them and adding the components and
 * field values the game scripts read, so loading a level is one call to its builder. Register
 * hands the builders to the Engine in build order. The builders share small helpers that place
 * named objects under an optional parent, add trigger boxes and make fixed-length animation and
 * audio clips. Objects made with Engine.Prefab stay out of the scene and act as templates, which
 * the scripts copy with Instantiate.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the objects, names, tags, components, clips and field values
/// that the scripts look up. Clips are blank, art is a blank placeholder. The level runs left to right
/// along x.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the builders in build order: 0 StartMenu, 1 Alphascene2, 2 kapakka, 3 credits, 4 arena.</summary>
    public static void Register()
    {
        // The position in this sequence is the build index that Engine.Load(int) and Program's
        // numeric argument use.
        Engine.AddLevel("StartMenu", StartMenu);
        Engine.AddLevel("Alphascene2", Alphascene2);
        Engine.AddLevel("kapakka", Kapakka);
        Engine.AddLevel("credits", Credits);
        Engine.AddLevel("arena", Arena);
    }

    static void StartMenu()
    {
        Obj("ratas", -4, 1, 0).AddComponent<ratas>();
        Obj("ratas2", 4, 1, 0).AddComponent<ratas2>();
        Obj("GUI", 0, 0, 0).AddComponent<GUITest>();
        // world1 to world4 sit 10 apart along x at z 5: i = 1 gives x 0 and i = 4 gives x 30. The
        // MapMarker below starts on world1's spot.
        for (int i = 1; i <= 4; i++) Obj("world" + i, 10 * (i - 1), 0, 5);
        Obj("MapMarker", 0, 0, 5).AddComponent<worldChanger>();
    }

    static void Kapakka()
    {
        // The player stands at x 16, and its 1 x 2 x 1 box spans x 15.5 to 16.5 and z 0.5 to 1.5.
        // So at load it overlaps none of the three zones below: Tiski covers x 12 to 14, Piano x
        // 18 to 20, and Ovi z -4 to -2.
        Player(16, 0, 1);
        // The pause menu is a prefab, kept out of the scene until a script copies it.
        Obj("gui_kehys", 0, 0, 0).AddComponent<PlayerHealth>().PauseMenu = PauseMenu();
        WeaponIcon();
        Obj("Main Camera", 16.5f, 8, -18, tag: "MainCamera").AddComponent<KauppaKamera>();
        GameObject nuoli = Obj("Nuoli", 11, 4, 2);
        nuoli.AddComponent<Renderer>();
        nuoli.AddComponent<AudioSource>();
        nuoli.AddComponent<Nuoli>().kassakone = Sound("kassakone", 1f);
        Zone(Obj("Tiski", 13, 1, 1), 2, 2, 2).AddComponent<KauppaTrigger>();
        Zone(Obj("Ovi", 16, 1, -3), 2, 2, 2).AddComponent<OutSideTrigger>();
        GameObject piano = Zone(Obj("Piano", 19, 1, 1), 2, 2, 2);
        // loop makes the piano clip, 2 s long, start over each time it ends.
        piano.AddComponent<AudioSource>().loop = true;
        piano.AddComponent<AutoPianoPlay>().piano = Sound("piano", 2f);
    }

    static void Credits()
    {
        GameObject text = Obj("PressAnyKey", 0, 0, 0);
        // The text object starts inactive and so does not run. Creditsit reaches its GUIText
        // through the field instead.
        text.active = false;
        Obj("Credits", 0, 0, 0).AddComponent<Creditsit>().myGUItext = text.AddComponent<GUIText>();
    }

    static void Arena()
    {
        GameObject player = Player(0, 0, 0);
        player.AddComponent<PlayerHealth>();
        // The damage box is a child of the player, 1.5 ahead in z, and spans y 0 to 2 and z 0.5 to
        // 2.5.
        Zone(Obj("dmgCollider", 0, 1, 1.5f, player, "PlayerDmg"), 2, 2, 2).AddComponent<PlayerAttack>();
        Obj("gui_kehys", 0, 0, 0).AddComponent<PlayerHealth>();
        WeaponIcon();
        GameObject coin = CoinPrefab();
        // centerY 1 lifts the 1 x 2 x 1 box to stand on the position, y 0 to 2, the same volume as
        // the player's controller. At z 6 it spans z 5.5 to 6.5, clear of the damage box.
        Enemynew enemy = Zone(Obj("Enemynew", 0, 0, 6, tag: "Enemy"), 1, 2, 1, 1).AddComponent<Enemynew>();
        (enemy.coin, enemy.speed) = (coin, 4.3f);
        Zone(Obj("Enemynewalk", 0, 0, -8, tag: "Enemy"), 1, 2, 1, 1).AddComponent<Enemynewalk>();
        Obj("Cube", 0, 0, 0).AddComponent<Cube>();
        Obj("Camera", 0, 10, -10).AddComponent<Lolscript>().target = player.transform;
        GameObject saw = Obj("Saha", 0, 0, 0);
        // Each of the four saw clips lasts 1 s.
        Clips(saw, 1f, "sahaa", "sahaamove", "move", "idle");
        saw.AddComponent<Saha>();
    }

    static void Alphascene2()
    {
        GameObject coin = CoinPrefab();
        // Prefabs never run. The scripts copy them with Instantiate, which also repoints
        // references inside the copied hierarchy.
        GameObject boom = Engine.Prefab("HitParticle");
        boom.AddComponent<Renderer>();
        boom.AddComponent<BoomScript>();
        GameObject pow = Engine.Prefab("Pow");
        pow.AddComponent<Renderer>();
        pow.AddComponent<Pow1>();
        GameObject musta = Engine.Prefab("MustaTausta");
        musta.AddComponent<Renderer>();
        // MustaTausta holds the Pow prefab itself, not a scene copy.
        musta.AddComponent<MustaTausta>().Pow = pow;
        GameObject pointer = Engine.Prefab("Pointer");
        pointer.AddComponent<Renderer>();
        pointer.AddComponent<Pointer>();
        // The Disabler box is 2 along x, 4 high and 30 along z; centerY 2 sets it at y 0 to 4.
        GameObject disabler = Zone(Engine.Prefab("Disabler"), 2, 4, 30, 2);
        disabler.tag = "Disabler";
        disabler.AddComponent<Disabler>().Pointer = pointer;
        GameObject takaeste = Engine.Prefab("Takaeste");
        takaeste.tag = "Takaeste";

        GameObject paulBullet = Zone(Engine.Prefab("FSM_NTPaulGunPrefab"), 0.5f, 0.5f, 0.5f);
        paulBullet.AddComponent<FSM_NTPaulGunPrefabScript>();
        GameObject bossBullet = Zone(Engine.Prefab("FSM_HHBossGunPrefab"), 0.5f, 0.5f, 0.5f);
        bossBullet.AddComponent<FSM_HHBossGunPrefabScript>();

        // Enemy gives every listed clip a length of 1 s.
        GameObject bill = Enemy("FSM_BillPrefab", "Enemy", "idle", "lyonti", "kavely", "heitto", "pataan", "nousu");
        FSM_Bill billScript = bill.AddComponent<FSM_Bill>();
        billScript.hitParticle = boom;
        billScript.coin = coin;
        (billScript.hit1, billScript.hit2, billScript.hit3) = (Sound("hit1", 0.3f), Sound("hit2", 0.3f), Sound("hit3", 0.3f));

        GameObject paul = Enemy("FSM_NTPaulPrefab", "Enemy", "idle", "lyonti", "kaatuu", "ylos", "kavely", "ase_nosto", "ase_lasku", "ampuminen", "pataan", "kiinni");
        FSM_NTPaul paulScript = paul.AddComponent<FSM_NTPaul>();
        paulScript.hitParticle = boom;
        paulScript.coin = coin;
        paulScript.FSM_NTPaulGunPrefab = paulBullet;
        (paulScript.hit1, paulScript.hit2, paulScript.hit3) = (Sound("hit1", 0.3f), Sound("hit2", 0.3f), Sound("hit3", 0.3f));
        (paulScript.revolveri, paulScript.hey1, paulScript.hey2) = (Sound("revolveri", 0.5f), Sound("hey1", 1f), Sound("hey2", 1f));
        (paulScript.death1, paulScript.death2) = (Sound("death1", 1f), Sound("death2", 1f));

        GameObject boss = Enemy("FSM_HHBossPrefab", "Boss", "isku", "kavely", "juoksu", "voimakas_isku", "ampuminen", "kuolema");
        // Added apart because its 2 s length differs from the 1 s that Enemy gives; it matches the
        // 2 s tilulilu sound below.
        boss.animation.AddClip(new AnimationClip { name = "tilulilu", length = 2f }, "tilulilu");
        FSM_HHBoss bossScript = boss.AddComponent<FSM_HHBoss>();
        bossScript.hitParticle = boom;
        bossScript.coin = coin;
        bossScript.FSM_HHBossGunPrefab = bossBullet;
        bossScript.BossDefeated = Engine.Prefab("BossDefeated");
        (bossScript.hit1, bossScript.hit2, bossScript.hit3) = (Sound("hit1", 0.3f), Sound("hit2", 0.3f), Sound("hit3", 0.3f));
        (bossScript.sarjatuli, bossScript.tilulilu) = (Sound("sarjatuli", 1.7f), Sound("tilulilu", 2f));

        GameObject guiBoss = Engine.Prefab("gui_boss");
        guiBoss.tag = "guiboss";
        Clips(guiBoss, 1f, "all");
        guiBoss.AddComponent<gui_boss>();

        // The saw pickup box, 3 x 2 x 3 with centerY 1, spans y 0 to 2 around its position.
        GameObject sawPickup = Zone(Engine.Prefab("LojuvaSaha"), 3, 2, 3, 1);
        sawPickup.AddComponent<Sahamaasta>();
        GameObject thrownSaw = Engine.Prefab("HeitettavaSaha");
        // The thrown saw points at the pickup prefab, which lies outside its own hierarchy, so
        // copies of the thrown saw keep that exact reference.
        thrownSaw.AddComponent<HeitaSaha>().LojuvaSaha = sawPickup;

        // The boss zone alone is rebuilt after the checkpoint; before it, the whole trigger set.
        GameObject all = Engine.Prefab("AllTriggerContainer");
        // The wave trigger, a child of the container at x 25, spans x 24 to 26. With the container
        // copy at the origin, a player starting at x 7 reaches it once past x 23.5.
        Triggeri wave = Zone(Obj("Triggeri", 25, 0, 4, all, "Trigger"), 2, 4, 30, 2).AddComponent<Triggeri>();
        wave.vihujenPaikat = new Transform[6];
        // Spawn point i goes to x 45 + i and z 2 + 2 * (i % 3): i = 0 gives (45, 0, 2), i = 1
        // gives (46, 0, 4), i = 2 gives (47, 0, 6) and i = 3 gives (48, 0, 2).
        for (int i = 0; i < 6; i++) wave.vihujenPaikat[i] = Obj("SpawnPoint" + (i + 1), 45 + i, 0, 2 + 2 * (i % 3), wave.gameObject).transform;
        (wave.FSM_BillPrefab, wave.FSM_NTPaulPrefab, wave.Disabler, wave.Takaeste) = (bill.transform, paul.transform, disabler, takaeste);
        (wave.valitse_BillSP1, wave.valitse_PaulSP2, wave.valitse_BillSP3, wave.vihujenlkm) = (true, true, true, 3);
        GameObject last = Engine.Prefab("LastTriggerContainer");
        // The same boss zone is built once in each container. When a container is copied,
        // Instantiate repoints vihujenPaikat at the copy's own spawn point.
        foreach (GameObject container in new[] { all, last })
        {
            BossTriggerScript bossZone = Zone(Obj("BossTrigger", 560, 0, 4, container, "Trigger"), 2, 4, 30, 2).AddComponent<BossTriggerScript>();
            // The spawn point is a child of the trigger, so it stays inside the container's
            // hierarchy; this is what lets Instantiate remap the array entry.
            bossZone.vihujenPaikat = new[] { Obj("BossSpawnPoint", 585, 0, 4, bossZone.gameObject).transform };
            (bossZone.FSM_HHBossPrefab, bossZone.vihujenlkm, bossZone.Disabler, bossZone.Takaeste) = (boss.transform, 1, disabler, takaeste);
            bossZone.gui_bossprefab = guiBoss;
        }

        GameObject dieMenu = Engine.Prefab("DieMenu");
        dieMenu.tag = "DieMenu";
        dieMenu.AddComponent<DieMenu>();
        // Continue and exitToMainMenu are children of the DieMenu prefab, placed at x -3 and 3.
        Continue continueButton = Obj("Continue", -3, 0, 0, dieMenu).AddComponent<Continue>();
        (continueButton.AllTriggerContainer, continueButton.LastTriggerContainer) = (all, last);
        Obj("exitToMainMenu", 3, 0, 0, dieMenu).AddComponent<exitToMainMenu>();

        // The player's box at this start spans x 6.5 to 7.5, y 0 to 2 and z 3.5 to 4.5.
        GameObject player = Player(7, 0, 4);
        CharacterControls controls = player.GetComponent<CharacterControls>();
        (controls.LojuvaSaha, controls.HeitettavaSaha) = (sawPickup, thrownSaw);
        GameObject bot = Obj("gentlemanbot", 7, 0, 4, player);
        // Every bot clip lasts 0.6 s.
        Clips(bot, 0.6f, "idle", "walk", "isku1", "isku2", "isku3", "isku3_2", "die", "shoulderbash", "super",
            "hold", "throw", "sahaidle", "sahaaidle", "sahawalk", "sahaawalk");
        Obj("vasen_kasi", 7.3f, 1.2f, 4.5f, bot, "vasen");
        Obj("oikea_kasi", 6.7f, 1.2f, 4.5f, bot, "oikea");
        Obj("varvas", 7, 0.1f, 4.5f, bot, "varvas");
        // This box spans x 6 to 8, y 0 to 2 and z 4 to 6. It overlaps the player's own box from
        // the start, so both objects get OnTriggerEnter in the first frame.
        GameObject dmg = Zone(Obj("dmgCollider", 7, 1, 5, player, "PlayerDmg"), 2, 2, 2);
        dmg.AddComponent<AudioSource>();
        Attack attack = dmg.AddComponent<Attack>();
        (attack.hitParticle, attack.Pow1, attack.MustaTausta, attack.DieMenu) = (boom, pow, musta, dieMenu);
        (attack.sahaStart, attack.sahaSahaa, attack.sahaIdle) = (Sound("sahaStart", 1f), Sound("sahaSahaa", 1f), Sound("sahaIdle", 1f));
        (attack.hit1, attack.hit2, attack.hit3) = (Sound("hit1", 0.3f), Sound("hit2", 0.3f), Sound("hit3", 0.3f));
        (attack.swish1, attack.swish2, attack.swish3) = (Sound("swish1", 0.3f), Sound("swish2", 0.3f), Sound("swish3", 0.3f));

        Obj("gui_kehys", 0, 0, 0).AddComponent<PlayerHealth>().PauseMenu = PauseMenu();
        // Clips returns the Animation, and its gameObject leads back to the object so the script
        // can be added.
        Clips(Obj("gui_health", 0, 0, 0), 1f, "all").gameObject.AddComponent<gui_health>();
        Clips(Obj("gui_stamina", 0, 0, 0), 1f, "all").gameObject.AddComponent<gui_stamina>();
        Clips(Obj("gui_power", 0, 0, 0), 1f, "all").gameObject.AddComponent<gui_power>();
        GameObject money = Obj("gui_money", 0, 0, 0);
        // Adds three rendered children named Object001 to Object003.
        for (int i = 1; i <= 3; i++) Obj("Object00" + i, 0, 0, 0, money).AddComponent<Renderer>();
        money.AddComponent<gui_money>();
        WeaponIcon();
        Obj("Paneeli", 0, 0, 0).AddComponent<example>().style = new GUIStyle();

        Obj("Main Camera", 7, 5.5f, -10, tag: "MainCamera").AddComponent<Camera>().target = player.transform;
        GameObject music = Obj("Musiikki", 0, 0, 0);
        music.AddComponent<AudioSource>();
        Music musicScript = music.AddComponent<Music>();
        (musicScript.kentta, musicScript.bossentry) = (Sound("kentta", 2f), Sound("bossentry", 2f));
        (musicScript.boss, musicScript.victory) = (Sound("boss", 2f), Sound("victory", 2f));
        // Two foreground tiles 30 apart along x at depth z 20, each given the player's transform.
        GameObject tile1 = Obj("EtuAla1", 0, 0, 20);
        tile1.AddComponent<Renderer>();
        tile1.AddComponent<EtuAla1>().target = player.transform;
        GameObject tile2 = Obj("EtuAla2", 30, 0, 20);
        tile2.AddComponent<Renderer>();
        tile2.AddComponent<EtuAla2>().target = player.transform;
        Obj("Juna", 100, 0, 40).AddComponent<Juna>();
        Obj("Este", 40, 0, 4, tag: "Este");

        // Only a copy of the full trigger set enters the scene. The prefab stays as the template
        // that Continue also holds, alongside the boss-only container.
        Object.Instantiate(all, Vector3.zero, Quaternion.identity);
        // The checkpoint at x 300 lies between the wave trigger at 25 and the boss zone at 560.
        Zone(Obj("CheckPoint", 300, 0, 4), 2, 4, 30, 2).AddComponent<CheckPoint>();
        // The two walls at x 545 and 595 enclose the boss trigger at 560 and the boss spawn point
        // at 585.
        Zone(Obj("HenryBoss_Seina", 545, 0, 4), 2, 4, 30, 2).AddComponent<Seina>();
        Zone(Obj("HenryBoss_Seina2", 595, 0, 4), 2, 4, 30, 2).AddComponent<Seina2>();
        Zone(Obj("HealthResource", 7, 1, 13), 1, 1, 1).AddComponent<HealthResource>();
        // This pickup copy spans x 10.5 to 13.5, so a player walking right from x 7 meets it once
        // past x 10.
        Object.Instantiate(sawPickup, new Vector3(12, 0, 4), Quaternion.identity);
        // The axe pickup spans x 16.5 to 19.5.
        Zone(Obj("KirvesMaasta", 18, 0, 4), 3, 2, 3, 1).AddComponent<KirvesMaasta>();
        // The door box spans x 0 to 2, so the player reaches it by walking left below x 2.5.
        Zone(Obj("Kapakanovi", 1, 1, 4), 2, 2, 2).AddComponent<EnterKapakka>();
    }

    /// <summary>
    /// Each level's player is a root object tagged Player, with a controller the Engine treats as a
    /// 1 x 2 x 1 collider and the CharacterControls script; callers add the rest.
    /// </summary>
    static GameObject Player(float x, float y, float z)
    {
        GameObject player = Obj("Player", x, y, z, tag: "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<CharacterControls>();
        return player;
    }

    /// <summary>
    /// Each call makes a new gui_weapon with a rendered Box010 child.
    /// </summary>
    static void WeaponIcon()
    {
        GameObject icon = Obj("gui_weapon", 0, 0, 0);
        Obj("Box010", 0, 0, 0, icon).AddComponent<Renderer>();
        icon.AddComponent<gui_weapon>();
    }

    /// <summary>
    /// Each call builds a fresh pause menu prefab, with resume and exitToMainMenu children 6 apart
    /// along x.
    /// </summary>
    static GameObject PauseMenu()
    {
        GameObject menu = Engine.Prefab("PauseMenu");
        Obj("resume", -3, 0, 0, menu).AddComponent<resume>();
        Obj("exitToMainMenu", 3, 0, 0, menu).AddComponent<exitToMainMenu>();
        return menu;
    }

    static GameObject CoinPrefab()
    {
        // The coin is a prefab with a 0.5 box and a 0.5 s coin sound.
        GameObject coin = Zone(Engine.Prefab("Coin"), 0.5f, 0.5f, 0.5f);
        coin.AddComponent<AudioSource>();
        coin.AddComponent<Coin>().coin = Sound("coin", 0.5f);
        return coin;
    }

    /// <summary>An enemy prefab: its clips, a sound source and a body-sized trigger.</summary>
    static GameObject Enemy(string name, string tag, params string[] clips)
    {
        // centerY 1 puts the 1 x 2 x 1 box at y 0 to 2, the same body volume as the player's
        // controller.
        GameObject enemy = Zone(Engine.Prefab(name), 1, 2, 1, 1);
        enemy.tag = tag;
        Clips(enemy, 1f, clips);
        enemy.AddComponent<AudioSource>();
        return enemy;
    }

    static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
    {
        // With no parent the object is a root; the tag defaults to Untagged.
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>Adds a trigger box of that size, its centre centerY above the object.</summary>
    static GameObject Zone(GameObject o, float x, float y, float z, float centerY = 0)
    {
        // For example, a 2 x 4 x 30 zone with centerY 2 at (25, 0, 4) spans x 24 to 26, y 0 to 4
        // and z -11 to 19.
        BoxCollider box = o.AddComponent<BoxCollider>();
        (box.isTrigger, box.size, box.center) = (true, new Vector3(x, y, z), new Vector3(0, centerY, 0));
        return o;
    }

    static Animation Clips(GameObject o, float seconds, params string[] names)
    {
        Animation animation = o.AddComponent<Animation>();
        // Each name is both the clip name and the state name, and every clip gets the same length;
        // reusing a name replaces the earlier state.
        foreach (string name in names) animation.AddClip(new AnimationClip { name = name, length = seconds }, name);
        return animation;
    }

    /// <summary>
    /// Mono at 44100 Hz: 0.3 s gives 13230 samples, which the clip turns back into a length of 0.3
    /// s.
    /// </summary>
    static AudioClip Sound(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
