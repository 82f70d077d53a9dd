/*
 * Checks two rules: punches more than 0.6 s apart each count as an opening blow, and damage can
 * take health below zero for the rest of a frame before it is clamped to 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Rules the fights rest on: the combo window, stamina and damage at zero health.</summary>
public class RulesTests : LevelSession
{
    [Fact]
    public void ComboWindowClosesAndStaminaComesBack()
    {
        FSM_Bill bill = MeetBill();
        Tap("j");
        Run(0.6f);
        Tap("j");
        Run(0.15f);
        Assert.Equal(10f, bill.curHp);
        // Both punches cost 7 as openers, so stamina is 100 − 7 − 7 = 86; it stays there for 1.8
        // s, then regains more than 6 within 0.5 s.
        Assert.Equal(86f, Attack.stamina);
        Run(1.8f);
        Assert.Equal(86f, Attack.stamina);
        Run(0.5f);
        Assert.True(Attack.stamina > 86f + 0.3f * 20);
    }

    [Fact]
    public void DamageStopsAtZeroHealth()
    {
        Load("Alphascene2");
        PlayerHealth.hitPoints = 0.1f;
        Find("gui_kehys").SendMessage("ApplyDamage", 0.5f);
        Find("gui_kehys").SendMessage("ApplyDamage", 0.5f);
        // 0.1 − 0.5 − 0.5 = −0.4, with the death line logged once across both hits.
        Assert.Equal(-0.4f, PlayerHealth.hitPoints, 3);
        Assert.Single(Engine.Logs, l => l.Text == "Kuolit noob");
        Engine.Frame();
        Assert.Equal(0f, PlayerHealth.hitPoints);
        Assert.True(PlayerHealth.dead);
    }
}
