/*
 * Three xUnit facts load the arena scene and drive it through the Session helpers, checking fixed
 * numbers after each step. J30 sets PlayerAttack's stamina by hand, then presses space, left ctrl
 * and n in a set order and asserts Enemynew's hit points, voima, the drawn label and the coins
 * left behind. It then reloads the arena to test two enemies in reach and a third far away. J31
 * follows player hit points as the enemies close in, and J32 checks the cube's flight, the camera
 * and the held saw. Each expected number depends on the order and length of the runs before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The arena: PlayerAttack against Enemynew, Enemynewalk, the cube, Lolscript and the held saw.</summary>
public class ArenaTests : Session
{
    [Fact]
    public void J30_PlayerAttackOnEnemynew()
    {
        Load("arena");
        Run(1.5f);
        Enemynew enemy = Find("Enemynew").GetComponent<Enemynew>();
        PlayerAttack attack = Find("dmgCollider").GetComponent<PlayerAttack>();
        (attack.stamina, attack.staminaTimer) = (20, 5);
        Tap("space");
        Tap("left ctrl");
        Assert.Equal(20, enemy.curHp);
        Assert.Equal(1, attack.voima);
        // Clearing the timer and running 3 seconds lets stamina recover, so the next space tap
        // leaves it between 95 and 97.
        attack.staminaTimer = 0;
        Run(3f);

        // The three space taps, 0.2 s apart, take 2, 5 and 5 hit points: 20 to 18, then 13, then
        // 8, with voima at 31 afterwards.
        Tap("space");
        Assert.Equal(18, enemy.curHp);
        Assert.True(enemy.stunCheck > 0);
        Assert.InRange(attack.stamina, 95f, 97f);
        Run(0.2f);
        Tap("space");
        Assert.Equal(13, enemy.curHp);
        Run(0.2f);
        Tap("space");
        Assert.Equal(8, enemy.curHp);
        Assert.Equal(31, attack.voima);
        Assert.Contains(Engine.Gui, g => g.Kind == "label" && g.Text == "Enemy health: 8");

        Run(0.6f);
        // Each n tap takes 3 more, from 8 to 5 and then to 2, and the second sets heitto.
        Tap("n");
        Assert.Equal(5, enemy.curHp);
        Assert.True(enemy.kiinniCheck > 1.9f);
        Tap("n");
        Assert.Equal(2, enemy.curHp);
        Assert.True(enemy.heitto);
        Assert.DoesNotContain(Engine.Logs, l => l.Text.StartsWith("NullReferenceException"));
        float top = 0;
        // Over 120 frames, the enemy's highest y must lie between 1.9 and 2.
        for (int i = 0; i < 120; i++)
        {
            Engine.Frame();
            top = System.Math.Max(top, enemy.transform.position.y);
        }
        Assert.InRange(top, 1.9f, 2f);
        Assert.Equal(51, attack.voima);
        // This tap lowers voima from 51 to 31 and logs KAMEHAMEHADOUKEN. The enemy is then
        // destroyed, so it converts to false, and one to nine coin clones are left.
        Tap("left ctrl");
        Assert.Equal(31, attack.voima);
        Assert.True(Logged("KAMEHAMEHADOUKEN"));
        Assert.False(enemy);
        Assert.InRange(Count("Coin(Clone)"), 1, 9);
        // Space with only coins in reach costs one step's stamina, not one a frame.
        float stamina = attack.stamina;
        Tap("space");
        Run(0.3f);
        Assert.Equal(stamina - 5, attack.stamina);

        // Two enemies in reach take one combo step a press, and a third far off does not cut the hold short.
        Load("arena");
        Run(1.5f);
        enemy = Find("Enemynew").GetComponent<Enemynew>();
        // Enemynewalk is placed 0.8 to the side of Enemynew so that both are in reach, and a copy
        // of Enemynew goes 40 along z.
        Find("Enemynewalk").transform.position = enemy.transform.position + new Vector3(0.8f, 0, 0);
        Object.Instantiate(enemy, new Vector3(0, 0, 40), Quaternion.identity);
        for (int i = 0; i < 3; i++)
        {
            Tap("space");
            Run(0.2f);
        }
        // Three presses still bring this enemy from 20 to 8, the same as with one enemy in reach.
        Assert.Equal(8, enemy.curHp);
        Run(0.6f);
        Tap("n");
        Run(1.5f);
        Hold("d", 0.3f);
        Near(At("dmgCollider"), At("Enemynew"));
    }

    [Fact]
    public void J31_EnemynewChases()
    {
        Load("arena");
        Run(1f);
        // Player hit points fall 2 at a time: 98 after 1 s, 96 after 3.1 s and 94 after holding s.
        Assert.Equal(98f, PlayerHealth.hitPoints);
        Near(new Vector3(0, 0, -7), At("Enemynewalk"));
        Run(2.1f);
        Assert.Equal(96f, PlayerHealth.hitPoints);
        Assert.InRange(Vector3.Distance(At("Enemynew"), At("Player")), 1.9f, 2f);

        Enemynewalk walker = Find("Enemynewalk").GetComponent<Enemynewalk>();
        Near(new Vector3(0, 0, -5), walker.transform.position);
        Hold("s", 0.4f);
        Near(new Vector3(0, 0, -3.2f), At("Player"));
        Assert.Equal(94f, PlayerHealth.hitPoints);
        Assert.True(walker.attackTimer > 1.5f);
        walker.transform.position = new Vector3(0, 0, -14);
        Run(0.5f);
        Assert.Equal(new Vector3(0, 0, -14), walker.transform.position);
        // 4 damage leaves the walker alive, and a further 1 destroys it after the next frame.
        walker.SendMessage("ApplyDamage", 4f);
        Engine.Frame();
        Assert.True(walker);
        walker.SendMessage("ApplyDamage", 1f);
        Engine.Frame();
        Assert.False(walker);
    }

    [Fact]
    public void J32_CubeCameraSaw()
    {
        Load("arena");
        Run(10f);
        Engine.Press("p");
        Engine.Frame();
        float t = Time.time;
        // The expected cube position is projectile motion from the origin at 0.785 rad, 2 per
        // second along each axis share and gravity 9.81, evaluated at Time.time within 0.001.
        Near(new Vector3(2 * Mathf.Cos(0.785f) * t, 2 * Mathf.Sin(0.785f) * t - 9.81f / 2 * t * t, 0), At("Cube"), 0.001f);
        Assert.InRange(At("Camera").y, 79.9f, 80f);
        Near(new Vector3(30, 270, 0), Find("Camera").transform.eulerAngles);

        Transform saw = Find("Saha").transform;
        // The saw sits at dmgCollider's position offset by (-0.71, -1.71, 0) and is turned 90
        // degrees about y.
        Near(At("dmgCollider") + new Vector3(-0.71f, -1.71f, 0), saw.position);
        Assert.Equal(90f, saw.eulerAngles.y, 2);
        // sahaa plays only while j is held, and an n tap afterwards destroys the saw.
        Engine.Press("j");
        Engine.Frame();
        Assert.True(saw.animation.IsPlaying("sahaa"));
        Engine.Release("j");
        Engine.Frame();
        Assert.False(saw.animation.IsPlaying("sahaa"));
        Tap("n");
        Assert.False(saw);
    }
}
