/*
 * Plays Alphascene2's opening: walking and turning, the first wave and the camera lock, the punch
 * combo, grab and throw, the shoulder bash, the super and the two pickup weapons. LevelSession
 * adds the steps these tests and the fight and boss tests share: MeetBill walks into the wave,
 * waits for a Bill to strike and lines up with it on z, and other helpers hold J and K together,
 * walk onto a named object and read an object's AudioSource. The player walks 8 units a second, so
 * a distance divided by 8 gives how long a key is held.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Drives the player through Alphascene2.</summary>
public abstract class LevelSession : Session
{
    /// <summary>Walks right into the wave zone, waits until a Bill strikes and lines up in front of it.</summary>
    protected static FSM_Bill MeetBill()
    {
        if (Application.loadedLevelName != "Alphascene2") Load("Alphascene2");
        // From the start at x 7 this holds D for (25 − 7) / 8 = 2.25 s, stopping at x 25 inside
        // the wave zone.
        Hold("d", (25 - At("Player").x) / 8);
        // Waits at most 600 frames for any Bill to strike; if none does, First on the next line
        // throws and the test fails.
        for (int i = 0; i < 600 && Bills().All(b => b._tila != FSM_Bill.Tila.Strike); i++) Engine.Frame();
        FSM_Bill bill = Bills().First(b => b._tila == FSM_Bill.Tila.Strike);
        float dz = bill.transform.position.z - At("Player").z;
        // Moves up or down at 8 units a second to the striking Bill's depth, and the D tap then
        // makes the player face it.
        Hold(dz > 0 ? "w" : "s", System.Math.Abs(dz) / 8);
        Tap("d");
        return bill;
    }

    protected static FSM_Bill[] Bills() => Engine.Objects.Select(o => o.GetComponent<FSM_Bill>()).Where(b => b != null).ToArray();

    protected static AudioSource Sound(string name) => Find(name).GetComponent<AudioSource>();

    /// <summary>Holds J and K together for that long.</summary>
    protected static void HoldJK(float seconds)
    {
        Engine.Press("j");
        Engine.Press("k");
        Run(seconds);
        Engine.Release("j");
        Engine.Release("k");
        // The extra frame after release lets the game see both keys come up before the test goes
        // on.
        Engine.Frame();
    }

    /// <summary>Walks right onto the object of that name and stops.</summary>
    protected static void WalkTo(string name) => Hold("d", (At(name).x - At("Player").x) / 8);
}

/// <summary>Alphascene2: movement, the first wave, the fists, the super and the weapons.</summary>
public class LevelTests : LevelSession
{
    [Fact]
    public void J9_Movement()
    {
        Load("Alphascene2");
        Engine.Frame();
        Hold("d", 1f);
        // One second to the right takes x from 7 to 15 and turns the player to 90 degrees; with W
        // held as well both axes change at 8 a second, giving (19, 0, 8) and a heading of 45.
        Assert.Equal(15f, At("Player").x, 1);
        Assert.Equal(90f, Find("Player").transform.eulerAngles.y, 1);
        Assert.True(At("Main Camera").x > 7f);
        Assert.Equal(5.5f, At("Main Camera").y);
        Assert.Equal(-10f, At("Main Camera").z);
        Engine.Press("w");
        Hold("d", 0.5f);
        Engine.Release("w");
        Near(new Vector3(19, 0, 8), At("Player"));
        Assert.Equal(45f, Find("Player").transform.eulerAngles.y, 1);
        Engine.Press("s");
        Hold("a", 0.5f);
        Engine.Release("s");
        Near(new Vector3(15, 0, 4), At("Player"));
        Assert.Equal(225f, Find("Player").transform.eulerAngles.y, 1);
        // The joystick axis moves the player like the keys: 0.5 s at 1 takes z from 4 to 8.
        Engine.SetAxis("JoystickVasenVertical", 1f);
        Run(0.5f);
        Engine.SetAxis("JoystickVasenVertical", 0f);
        Run(0.1f);
        Near(new Vector3(15, 0, 8), At("Player"));

        // Knocked down in the air, the player takes the keys again once maahan's time runs out.
        Find("Player").SendMessage("maahan", 0.1f);
        Find("Player").transform.position = new Vector3(15, 50, 8);
        Engine.Frame();
        Hold("d", 0.3f);
        Assert.True(At("Player").x > 16f);
        Find("Player").transform.position = new Vector3(15, 0, 8);

        Tap("j");
        Hold("d", 0.2f);
        // While a punch plays, and while dead, the player does not move.
        Assert.Equal(15f, At("Player").x, 1);
        Run(0.5f);
        PlayerHealth.hitPoints = 0;
        Engine.Frame();
        Hold("d", 0.5f);
        Assert.Equal(15f, At("Player").x, 1);
    }

    [Fact]
    public void J10_WaveAndFightLock()
    {
        Load("Alphascene2");
        Hold("d", 2.2f);
        float x = At("Player").x;
        // Entering the wave spawns a back barrier 1 to 3 units behind the player and a disabler at
        // (38, 0, 5), then two Bills and a Paul within 0.2 s, and removes the trigger within
        // another 0.6 s.
        Assert.InRange(At("Takaeste(Clone)").x, x - 3f, x - 1f);
        Near(new Vector3(38, 0, 5), At("Disabler(Clone)"));
        Run(0.2f);
        Assert.Equal(new[] { "FSM_BillPrefab(Clone)", "FSM_NTPaulPrefab(Clone)", "FSM_BillPrefab(Clone)" },
            GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.name));
        Assert.NotNull(Find("Triggeri"));
        Run(0.6f);
        Assert.Null(Find("Triggeri"));

        Hold("d", 1.6f);
        // Walking on locks the camera and removes the back barrier; a super still shifts the
        // camera, and once every enemy is dead the lock and the disabler go and a blinking pointer
        // appears, removed within about 3 s.
        Assert.True(Camera.stay);
        Assert.NotNull(Find("Este"));
        Assert.Null(Find("Takaeste(Clone)"));
        float camera = At("Main Camera").x;
        Attack.hoyryVoima = 98;
        HoldJK(1.2f);
        Assert.True(At("Main Camera").x > camera);
        Run(3.2f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.False(Camera.stay);
        Assert.Null(Find("Disabler(Clone)"));
        Renderer pointer = Find("Pointer(Clone)").GetComponent<Renderer>();
        Run(0.4f);
        Assert.False(pointer.enabled);
        Run(0.5f);
        Assert.True(pointer.enabled);
        Run(2.2f);
        Assert.Null(Find("Pointer(Clone)"));
    }

    [Fact]
    public void J11_PunchCombo()
    {
        FSM_Bill bill = MeetBill();
        Tap("j");
        Run(0.15f);
        // Each punch of the combo cuts health and stamina: health 20, 5, then −15 (15 and 20 off),
        // stamina 100 to 93, 83 and 69 (7, 10 and 14 off), and power rises to 12. Coins appear
        // only after the Bill is removed.
        Assert.Equal(20f, bill.curHp);
        Assert.Equal(FSM_Bill.Tila.Stun, bill._tila);
        Assert.Equal(93f, Attack.stamina);
        Assert.Equal(4f, Attack.hoyryVoima);
        Tap("j");
        Run(0.15f);
        Assert.Equal(5f, bill.curHp);
        Assert.Equal(83f, Attack.stamina);
        Tap("j");
        Run(0.35f);
        Assert.Equal(-15f, bill.curHp);
        Assert.Equal(69f, Attack.stamina);
        Assert.Equal(12f, Attack.hoyryVoima);
        Assert.Equal(0, Count("Coin(Clone)"));
        Run(1.1f);
        Assert.False(bill);
        Assert.InRange(Count("Coin(Clone)"), 1, 9);

        bill = MeetBill();
        Tap("j");
        Run(0.2f);
        Tap("j");
        Run(0.2f);
        Tap("k");
        Run(0.35f);
        // J J K ends the combo as three J do, with the same damage and the same log line.
        Assert.Equal(-15f, bill.curHp);
        Assert.True(Logged("Painoit J J J"));
    }

    [Fact]
    public void J12_GrabAndThrow()
    {
        FSM_Bill bill = MeetBill();
        Transform dmg = Find("dmgCollider").transform;
        // A second Bill in reach: one K still only holds.
        Transform other = Bills().First(b => b != bill).transform;
        Vector3 was = other.position;
        other.position = bill.transform.position + new Vector3(0, 0, 0.8f);
        Engine.Frame();
        Tap("k");
        other.position = was;
        Assert.Equal(FSM_Bill.Tila.Hold, bill._tila);
        Near(new Vector3(dmg.position.x, 0, dmg.position.z), bill.transform.position);
        Tap("k");
        Vector3 from = dmg.position;
        Run(1.1f);
        Assert.Equal(FSM_Bill.Tila.Downed, bill._tila);
        // A second K throws the held Bill 4 units right of where the damage collider was; it stays
        // down for about 2.9 s, rises, and moves again within another 0.9 s.
        Near(new Vector3(from.x + 4, 0, from.z), bill.transform.position);
        Run(1.8f);
        Assert.Equal(FSM_Bill.Tila.Rising, bill._tila);
        Run(0.9f);
        Assert.Equal(FSM_Bill.Tila.move, bill._tila);

        bill = MeetBill();
        Tap("k");
        Run(1.7f);
        // Unthrown, a grab lets go on its own between 1.7 and 1.9 s.
        Assert.Equal(FSM_Bill.Tila.Hold, bill._tila);
        Run(0.2f);
        Assert.NotEqual(FSM_Bill.Tila.Hold, bill._tila);

        // A Paul grabbed where it lies downed can be hit once it is let go.
        FSM_NTPaul paul = Find("FSM_NTPaulPrefab(Clone)").GetComponent<FSM_NTPaul>();
        Find("Player").transform.position = paul.transform.position - new Vector3(1.5f, 0, 0);
        Engine.Frame();
        Tap("k");
        Tap("k");
        Run(1.1f);
        Assert.Equal(FSM_NTPaul.Tila.Downed, paul._tila);
        Find("Player").transform.position = paul.transform.position - new Vector3(1.5f, 0, 0);
        Engine.Frame();
        Tap("k");
        Run(1.9f);
        Tap("j");
        Run(0.15f);
        Assert.Equal(20f, paul.curHp);
    }

    [Fact]
    public void J13_ShoulderBash()
    {
        Load("Alphascene2");
        Engine.Frame();
        Tap("d");
        Tap("d");
        float x = At("Player").x;
        Tap("j");
        Run(0.25f);
        // Two D taps then J make a shoulder bash that carries the player 4 units in 0.25 s; into a
        // Bill it leaves 10 health and the bash flag is cleared.
        Assert.Equal(x + 4, At("Player").x, 1);
        Run(0.5f);

        FSM_Bill bill = MeetBill();
        Run(0.5f);
        Tap("d");
        Tap("d");
        Tap("j");
        Run(0.1f);
        Assert.Equal(10f, bill.curHp);
        Assert.False(CharacterControls.bashBool);
    }

    [Fact]
    public void J14_Super()
    {
        Load("Alphascene2");
        Hold("d", 2.2f);
        Run(0.2f);
        // The super needs power of at least 98: at 97 nothing happens, at 98 it fires, drops power
        // to 1 and kills all three enemies between 1.5 and 1.9 s.
        Attack.hoyryVoima = 97;
        HoldJK(1.2f);
        Assert.Null(Find("MustaTausta(Clone)"));
        Assert.False(Attack.gotosuper);
        Attack.hoyryVoima = 98;
        HoldJK(1.2f);
        Assert.NotNull(Find("MustaTausta(Clone)"));
        Assert.Equal(3, Count("Pow(Clone)"));
        Assert.Equal(1f, Attack.hoyryVoima);
        Assert.True(Attack.Animaatio.animation.IsPlaying("super"));
        Run(1.5f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.DoesNotContain(Bills(), b => b.deadEnemy);
        Run(0.4f);
        Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), e => Assert.True(e.GetComponent<FSM_Bill>()?.deadEnemy ?? e.GetComponent<FSM_NTPaul>().deadEnemy));
        Run(1.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
    }

    [Fact]
    public void J15_Saw()
    {
        Load("Alphascene2");
        Run(0.6f);
        WalkTo("LojuvaSaha(Clone)");
        Tap("k");
        // Pressing K on the saw buys weapon 2 and N equips it, which changes the HUD icon and
        // starts the saw's idle sound.
        Assert.Equal(2, PlayerHealth.boughtweapon);
        Assert.Null(Find("LojuvaSaha(Clone)"));
        Tap("n");
        Assert.Equal(2, Attack.whichWeapon);
        Assert.Equal("gui_weapon_hoyrysaha_uvw", Find("Box010").renderer.material.mainTexture.name);
        Assert.Equal("sahaIdle", Sound("dmgCollider").clip.name);
        Assert.True(Sound("dmgCollider").isPlaying);

        FSM_Bill bill = MeetBill();
        Run(0.5f);
        float hp = Bills().Sum(b => b.curHp);
        Attack.hoyryVoima = 2;
        Engine.Press("j");
        Run(0.5f);
        Engine.Release("j");
        // Held J with the saw drains power (2 to 0 in 0.5 s) and takes 10 health in total from the
        // Bills; a second N goes back to the fists.
        Assert.Equal(hp - 10, Bills().Sum(b => b.curHp));
        Assert.Equal(0f, Attack.hoyryVoima, 3);
        Tap("n");
        Assert.Equal(1, Attack.whichWeapon);
        Assert.Equal("gui_weapon_nyrkki_uvw", Find("Box010").renderer.material.mainTexture.name);
    }

    [Fact]
    public void J16_AxeAndDrop()
    {
        Load("Alphascene2");
        Run(0.6f);
        WalkTo("LojuvaSaha(Clone)");
        Tap("k");
        WalkTo("KirvesMaasta");
        Tap("k");
        Assert.Equal(3, PlayerHealth.boughtweapon);
        Assert.Null(Find("KirvesMaasta"));
        // Picking up the axe with the saw held sets weapon 3 and drops the saw within 1 unit of
        // the player.
        Assert.InRange(Vector3.Distance(At("LojuvaSaha(Clone)"), At("Player")), 0f, 1f);
    }
}
