using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Alphascene2: the boss fight to the credits.</summary>
public class BossTests : LevelSession
{
    /// <summary>One frame with the player kept alive; the damage it took in that frame.</summary>
    static float Step()
    {
        PlayerHealth.hitPoints = 100;
        Engine.Frame();
        return (float)Math.Round(100 - PlayerHealth.hitPoints, 2);
    }

    [Fact]
    public void J24_Boss()
    {
        Load("Alphascene2");
        Engine.Frame();
        Find("Player").transform.position = new Vector3(557, 0, 4);
        Hold("d", 0.3f);
        Run(1f);
        Assert.Equal(1, Count("FSM_HHBossPrefab(Clone)"));
        Assert.Null(Find("BossTrigger"));
        Assert.Equal("boss", Sound("Musiikki").clip.name);
        Assert.NotNull(Find("gui_boss(Clone)"));
        Transform boss = Find("FSM_HHBossPrefab(Clone)").transform;

        // The states the boss goes through, where it was then, and the damage each frame of a state did.
        var states = new List<(FSM_HHBoss.Tila state, float time, Vector3 at)> { (FSM_HHBoss._tila, Time.time, boss.position) };
        var damage = new Dictionary<FSM_HHBoss.Tila, HashSet<float>>();
        var burst = new HashSet<GameObject>();
        int shots = 0;
        bool burstOver = false;
        while (Time.time < 60 && !states.Any(s => s.state == FSM_HHBoss.Tila.Dakka && Time.time > s.time + 2.2f))
        {
            float hurt = Step();
            if (states[^1].state != FSM_HHBoss._tila) states.Add((FSM_HHBoss._tila, Time.time, boss.position));
            damage.TryAdd(FSM_HHBoss._tila, new HashSet<float>());
            damage[FSM_HHBoss._tila].Add(hurt);
            // The first burst: every bullet until the counter starts again after the 17th.
            if (FSM_HHBoss._tila == FSM_HHBoss.Tila.Dakka && !burstOver)
            {
                burst.UnionWith(Engine.Objects.Where(o => o.name == "FSM_HHBossGunPrefab(Clone)"));
                burstOver = FSM_HHBoss.BossLuotiLaskuri < shots;
                shots = FSM_HHBoss.BossLuotiLaskuri;
            }
        }
        Assert.Equal(FSM_HHBoss.Tila.move, states[0].state);
        Assert.Equal((FSM_HHBoss.Tila.RunToSide, 5f), (states[1].state, (float)Math.Round(states[1].time - 0.3f)));
        Assert.Contains(0.15f, damage[FSM_HHBoss.Tila.Strike]);

        // Wall one: shooting, 17 bullets a burst, each hurting on contact.
        Assert.All(states.Where(s => s.state == FSM_HHBoss.Tila.Dakka), s => Assert.InRange(s.at.x, 545f, 547f));
        Assert.Equal(17, burst.Count);
        Assert.Contains(0.3f, damage[FSM_HHBoss.Tila.Dakka]);

        // Wall two: the tune, then the charge and the hard blow.
        Assert.All(states.Where(s => s.state == FSM_HHBoss.Tila.Tilu), s => Assert.InRange(s.at.x, 593f, 595f));
        int tune = states.FindIndex(s => s.state == FSM_HHBoss.Tila.Tilu);
        Assert.Equal(FSM_HHBoss.Tila.SuperIsku, states[tune + 1].state);
        Assert.Contains(0.5f, damage[FSM_HHBoss.Tila.SuperIsku]);

        // A hit during the tune takes 50 and stuns.
        while (FSM_HHBoss._tila != FSM_HHBoss.Tila.Tilu) Step();
        Find("Player").transform.position = At("HenryBoss_Seina2") - new Vector3(1.5f, 0, 0);
        Step();
        Tap("j");
        Run(0.15f);
        Assert.Equal(750f, FSM_HHBoss.curHp);
        Assert.Equal(FSM_HHBoss.Tila.Stun, FSM_HHBoss._tila);

        // At 0 HP it falls; the banner and the victory track, then the credits.
        FSM_HHBoss.curHp = 0;
        Step();
        Step();
        Assert.Equal(FSM_HHBoss.Tila.Dead, FSM_HHBoss._tila);
        Assert.True(boss.animation.IsPlaying("kuolema"));
        Run(1.85f);
        Assert.NotNull(Find("BossDefeated(Clone)"));
        Assert.Equal("victory", Sound("Musiikki").clip.name);
        Run(9.7f);
        Assert.Equal("Alphascene2", Application.loadedLevelName);
        Run(0.3f);
        Assert.Equal("credits", Application.loadedLevelName);
    }
}
