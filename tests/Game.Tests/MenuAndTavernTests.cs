/*
 * Checks StartMenu's gears, level button and world map, the tavern's counter, shop, piano and
 * door, and the credits scroll, each from a freshly loaded scene.
 */
using UnityEngine;
using Xunit;

/// <summary>StartMenu, the tavern and the credits.</summary>
public class MenuAndTavernTests : Session
{
    /// <summary>Degrees the object turns about z in that time, read from its rotation.</summary>
    static float Turn(string name, float seconds)
    {
        float before = Find(name).transform.eulerAngles.z;
        Run(seconds);
        // Subtracts the new angle from the old, so turning toward lower z angles counts as
        // positive; adding 360 before the remainder handles the wrap, as 5 to 356 gives (5 − 356 +
        // 360) % 360 = 9.
        return (before - Find(name).transform.eulerAngles.z + 360f) % 360f;
    }

    [Fact]
    public void J1_StartGear()
    {
        Load("StartMenu");
        Run(0.1f);
        Assert.InRange(Turn("ratas", 1f), 8.5f, 9.5f);
        Engine.Hover("ratas");
        Run(0.1f);
        // The gear turns about 9 degrees a second, about 50 while hovered and about 120 once
        // clicked, and the menu loads the tavern between 0.6 and 1.1 s after the click.
        Assert.InRange(Turn("ratas", 1f), 49f, 51f);
        Engine.Click("ratas");
        Run(0.1f);
        Assert.InRange(Turn("ratas", 0.5f), 59f, 61f);
        Assert.Equal("StartMenu", Application.loadedLevelName);
        Run(0.5f);
        Assert.Equal("kapakka", Application.loadedLevelName);
    }

    [Fact]
    public void J2_QuitGear()
    {
        Load("StartMenu");
        Engine.Click("ratas2");
        Run(0.9f);
        Assert.False(Engine.QuitAsked);
        Run(0.2f);
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void J3_LevelButton()
    {
        Load("StartMenu");
        Engine.Frame();
        Assert.Contains(Engine.Gui, g => g.Kind == "button" && g.Text == "Level 1" && g.Rect.x == 950 && g.Rect.y == 500);
        Engine.ClickButton("Level 1");
        Engine.Frame();
        Assert.Equal("Alphascene2", Application.loadedLevelName);
    }

    [Fact]
    public void J4_WorldMap()
    {
        Load("StartMenu");
        Engine.Frame();
        Tap("right");
        Run(0.5f);
        Assert.InRange(At("MapMarker").x, 4f, 6f);
        Tap("right");
        Run(0.6f);
        Assert.Equal(At("world2"), At("MapMarker"));
        Assert.Equal(10f, At("MapMarker").x);
        Tap("left");
        Run(1.1f);
        Assert.Equal(At("world1"), At("MapMarker"));
        for (int i = 0; i < 4; i++)
        {
            Tap("right");
            Run(1.1f);
        }
        // From world1 four steps to the right still end on world4, so the marker does not move
        // past it.
        Assert.Equal(At("world4"), At("MapMarker"));
    }

    /// <summary>The player walks left into the counter; the camera glides there in 1 s.</summary>
    static void WalkToCounter()
    {
        Load("kapakka");
        Hold("a", 0.25f);
        Run(0.5f);
        Tap("j");
        Run(0.7f);
    }

    [Fact]
    public void J5_Counter()
    {
        WalkToCounter();
        // At the counter the camera sits at (15, 4.5, 1), the player is replaced by the arrow, and
        // a second J restores the player and takes the camera back to (16.5, 8, −18).
        Assert.Equal(new Vector3(15, 4.5f, 1), At("Main Camera"));
        Assert.Null(Find("Player"));
        Assert.NotNull(Find("Nuoli"));
        Tap("j");
        Run(0.5f);
        Assert.NotNull(Find("Player"));
        Assert.Null(Find("Nuoli"));
        Run(0.6f);
        Assert.Equal(new Vector3(16.5f, 8, -18), At("Main Camera"));
    }

    [Fact]
    public void J6_Shop()
    {
        PlayerHealth.Coins = 30;
        PlayerHealth.hitPoints = 90;
        WalkToCounter();
        Tap("k");
        // Healing costs 10 coins and sets health to 100; the item one step left costs 20 and sets
        // the weapon to 2; with no coins a buy changes nothing.
        Assert.Equal(20, PlayerHealth.Coins);
        Assert.Equal(100f, PlayerHealth.hitPoints);
        Assert.Equal("kassakone", Find("Nuoli").GetComponent<AudioSource>().clip.name);
        Assert.True(Find("Nuoli").GetComponent<AudioSource>().isPlaying);
        Tap("a");
        Run(1.1f);
        Assert.Equal(new Vector3(11, 4, 0.5f), At("Nuoli"));
        Tap("k");
        Assert.Equal(2, PlayerHealth.boughtweapon);
        Assert.Equal(0, PlayerHealth.Coins);
        Tap("d");
        Run(1.1f);
        Tap("k");
        Assert.Equal(0, PlayerHealth.Coins);
        Assert.Equal(100f, PlayerHealth.hitPoints);
    }

    [Fact]
    public void J7_Piano()
    {
        Load("kapakka");
        Run(0.1f);
        AudioSource piano = Find("Piano").GetComponent<AudioSource>();
        Assert.True(piano.isPlaying);
        Hold("d", 0.25f);
        Tap("j");
        Assert.False(piano.isPlaying);
        Tap("j");
        Assert.True(piano.isPlaying);
    }

    [Fact]
    public void J8_TavernDoor()
    {
        Load("kapakka");
        // The door needs more than 0.2 s of S: the first hold keeps the tavern and the second
        // loads the level.
        Hold("s", 0.2f);
        Assert.Equal("kapakka", Application.loadedLevelName);
        Hold("s", 0.2f);
        Assert.Equal("Alphascene2", Application.loadedLevelName);
    }

    [Fact]
    public void J29_Credits()
    {
        Load("credits");
        Run(1f);
        float z = At("Credits").z;
        Run(23.9f);
        // The credits move more than 20 units down z in 23.9 s, and the prompt appears between
        // 24.9 and 25.1 s after loading.
        Assert.True(At("Credits").z < z - 20);
        Assert.Null(Find("PressAnyKey"));
        Run(0.2f);
        Assert.Equal("Press any key to continue!", Find("PressAnyKey").GetComponent<GUIText>().text);
        Engine.Press("x");
        Engine.Frame();
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }
}
