/*
 * Runs the player's combat each frame: it reads keyboard and joystick input, drives clips on one
 * shared animated object, and sends damage, stun, grab, throw and direction messages to colliders
 * touching this object's trigger. Update ticks every countdown, clamps stamina and hoyryVoima,
 * picks the walk or idle clip, handles the held super move and the double-tap shoulder bash, and
 * builds the `combo` string along with the timers that gate it. OnTriggerStay later reads that
 * string and those timers to decide which hit message each overlapping collider gets. State is
 * shared through static fields (stamina, hoyryVoima, dontMove, kiinniCheck, Animaatio) and through
 * static fields read from PlayerHealth and CharacterControls. Start must run first, because it
 * finds the player and the animated object that every other step uses.
 */
using UnityEngine;

/// <summary>
/// The `audio` calls need an AudioSource on the same GameObject. OnTriggerStay only fires while
/// this object's collider overlaps other colliders.
/// </summary>
public class Attack : MonoBehaviour
{
	/// <summary>
	/// 1 runs the combo melee branches and 2 runs the saw branches, in both Update and
	/// OnTriggerStay. Any other value skips both attack branches and starts no walk or idle clip.
	/// </summary>
	public static int whichWeapon = 1;

	/// <summary>
	/// Stores the value with no range check, so the caller decides which branch runs (see
	/// whichWeapon).
	/// </summary>
	public static void vaihdaAse(int ase)
	{
		whichWeapon = ase;
	}

    /// <summary>
    /// How long each hit locks out new input. The value is copied into animaatioLaskuri when the
    /// hit starts and is set in Start.
    /// </summary>
    private static float isku1time;
    private static float isku2time;

    /// <summary>
    /// The two finishers use this one value for both animaatioLaskuri and aikaLaskuri, so they
    /// close the combo window and the input lock at the same moment.
    /// </summary>
    private static float isku3time;
    private static float isku3_2time;

    /// <summary>
    /// The continue window copied into aikaLaskuri. Example: after isku1, aikaLaskuri is 0.4 and
    /// animaatioLaskuri is 0.13, so the next j counts only between about 0.13 s and 0.4 s after the
    /// first press.
    /// </summary>
    private static float waitforisku2;
    private static float waitforisku3;
    private static float waitforisku3_2;

    private static float throwtime;

    /// <summary>
    /// Recounted from the Enemy tag at the start of every Update.
    /// </summary>
    public static int numberOfEnemies;

    /// <summary>
    /// Seconds that both attack buttons have been held while hoyryVoima is above 97.
    /// </summary>
    private float supertimer = 0f;
    public static bool gotosuper;
    /// <summary>
    /// Counts how long the super clip is forced. After 2 s it sends "super" to every Enemy-tagged
    /// object.
    /// </summary>
    private float staysupertimer = 0f;

    /// <summary>
    /// Set by a throw and cleared in Update once kiinniCheck reaches 0.
    /// </summary>
    public static bool dontTurn = false;

    public static bool isMoving = false;

    // Audio Stuff
    private float audioHitTime1;
    /// <summary>
    /// Delays before the swish sound plays. OnTriggerStay also waits for audioTimer to reach 0
    /// before dealing damage, so each hit lands together with its sound.
    /// </summary>
    private float audioHitTime2;
    private float audioHitTime3;
    private float audioHitTime3_2;
    private float audioTimer;
    /// <summary>
    /// Lets audio.Play run once per accepted press instead of every frame.
    /// </summary>
    private bool hitAudioBool;

    // Particle emitter
    public GameObject hitParticle;

    // Keep Weapon stuck to hand
    private bool toSendMessage = false;
    private Transform lhand;
    private Transform rhand;
    private Transform lleg;

    // Combat Bools
    private float aikaRaja = 0.5f;
    /// <summary>
    /// Combo continue window. When it reaches 0, Update clears combo and dontMove.
    /// </summary>
    private static float aikaLaskuri;
    private float animaatioRaja = 0.15f;
    /// <summary>
    /// Input lock for the early part of a hit. New j or k presses need it to be exactly 0.
    /// </summary>
    private static float animaatioLaskuri;
	
	public static bool dontMove = false;
    /// <summary>
    /// Only read in this class. While it is true, neither grab nor throw runs.
    /// </summary>
    public static bool vihuNurin = false;
    private bool isHitting = false;
    public static bool kiinni;
    /// <summary>
    /// Grab timer: 1.8 s after a grab and 0.45 s after a throw. While it is above 0, walk clips are
    /// blocked. When it reaches 0, heittoCombo, canThrow and dontTurn are reset.
    /// </summary>
    public static float kiinniCheck;
    /// <summary>
    /// Sent as the "stun" argument with each of the four combo hits.
    /// </summary>
    private float stunAika = 0.3f;
    private float heittoaika;
    /// <summary>
    /// Set to 1 s by a throw. A new grab needs it to be back at 0.
    /// </summary>
    private float heitonAika;

    // MOVEMENT
    private int suuntaMuuttuja;

    // DAMAGE VARIABLES
    private int damageJ = 10;
    private int damageJJ = 15;
    private int damageJJJ = 20;
    private int damageJJK = 20;
    private int damageK = 10;
    private int damageKK = 10;
    /// <summary>
    /// Presses in the current chain. "j", "jj", "jjj" and "jjk" are hits. "k", "kk", "jk" and "kj"
    /// are cleared without a hit. The string is dropped when it grows past 3 characters or when
    /// aikaLaskuri runs out.
    /// </summary>
    private string combo = string.Empty;
    /// <summary>
    /// Grab sequence: "k" holds the nearest enemy and "kk" throws it. It is cleared when
    /// kiinniCheck reaches 0.
    /// </summary>
    private string heittoCombo = string.Empty;

    // STAMINA
    public static float stamina;
    /// <summary>
    /// Reset to staminaTimerRaja (2 s) on each hit. Regeneration waits until it reaches 0.
    /// </summary>
    private float staminaTimer;
    private int staminaDecrease1 = 7;
    private int staminaDecrease2 = 10;
    private int staminaDecrease3 = 14;
    private float staminaTimerRaja = 2f;

    // Supervoima
    public static float hoyryVoima;
    private float hoyryVoimaIncrease = 4f;

    // SAHA
    public AudioClip sahaStart;
    public AudioClip sahaSahaa;
    public AudioClip sahaIdle;
    /// <summary>
    /// Set to 1 on the frame j goes down and then counts down. startSaw uses it to time the switch
    /// from the start clip to the cutting loop.
    /// </summary>
    private float motorstart;
    /// <summary>
    /// Makes the switch to the cutting loop happen once per press.
    /// </summary>
    private bool toSahaa;
    private int damageSaha = 1;

    // Swish Audio
    public AudioClip hit1;
    public AudioClip hit2;
    public AudioClip hit3;
    public AudioClip swish1;
    public AudioClip swish2;
    public AudioClip swish3;

    // KIINNIOTTO
    private bool canGrab;
    private bool canThrow;
    public static int enemiesOnTrigger;
    /// <summary>
    /// Starts at -1 so that it never equals a real Time.frameCount on the first grab press.
    /// </summary>
    private int kLuettuFrame = -1;

    // ShoulderBash
    private string bashString = string.Empty;
    /// <summary>
    /// Longest gap in seconds allowed between taps, and between the last tap and j.
    /// </summary>
    private float bashBuffer = 0.4f;
    private bool bashPressed = false;
    private float bashBufferTime = 0f;

    // Heittoerotin
    private int heittoErotin;

    // Lyönti
    private bool lyontiTehty = false;

    // DIE
    private bool edellinenTila;
    private float DieMenuTimer;

    // Prefabs
    public GameObject Pow1;
    public GameObject MustaTausta;
    /// <summary>
    /// One-shot flag so that the MustaTausta prefab is spawned only once per super.
    /// </summary>
    bool effectbool = false;
    public GameObject vihu;
    /// <summary>
    /// Object tagged Player. It receives the "bash" message.
    /// </summary>
    private GameObject pelaaja;
    /// <summary>
    /// Static handle to the animated model, found by name in Start. Every Play, Stop and enabled
    /// check goes through it.
    /// </summary>
    public static GameObject Animaatio = null;
    public GameObject DieMenu;

    /// <summary>
    /// Set in OnTriggerStay from the deadEnemy flag of the three known prefab types. While it is
    /// true, combo damage is skipped.
    /// </summary>
    public static bool enemyIsDead = false;
    private FSM_Bill billScript;
    private FSM_NTPaul paulScript;
    private FSM_HHBoss bossScript;

    // For finding closest enemy
    private GameObject closest;
    private float dist;

    // When died
    private bool playDieAnimation = false;
    private float dieTimer;
	
	/// <summary>
	/// Every named clip must exist on the found object. Hit and die clips are WrapMode.Once, so
	/// their `enabled` flag turns false when they finish, and the idle and walk checks in Update
	/// rely on that.
	/// </summary>
	void Start () {
		effectbool = false;
		stamina = 100;
		pelaaja = GameObject.FindWithTag("Player");

        Attack.Animaatio = GameObject.Find("gentlemanbot");
		Animaatio.animation["idle"].wrapMode = WrapMode.Loop;
        Animaatio.animation["walk"].wrapMode = WrapMode.Loop;
        Animaatio.animation["isku1"].wrapMode = WrapMode.Once;
        Animaatio.animation["isku2"].wrapMode = WrapMode.Once;
        Animaatio.animation["isku3"].wrapMode = WrapMode.Once;
        Animaatio.animation["isku3_2"].wrapMode = WrapMode.Once;
        Animaatio.animation["die"].wrapMode = WrapMode.Once;

        // Higher speeds shorten the clips. isku2 at 1.8 plays in 1/1.8 of its authored length.
        Animaatio.animation["isku1"].speed = 1.6f;
        Animaatio.animation["isku2"].speed = 1.8f;
        Animaatio.animation["isku3"].speed = 1.6f;
        Animaatio.animation["isku3_2"].speed = 1.6f;
        Animaatio.animation["walk"].speed = 0.8f;
        Animaatio.animation["shoulderbash"].speed = 3.0f;
        Animaatio.animation["idle"].speed = 0.8f;

        //Asetetaan eri iskujen damage frameedit
        isku1time = 0.13f;
        isku2time = 0.15f;

        isku3time = 0.6f;
        isku3_2time = 0.6f;
        
        //Asetetaan audiojen lahtoajat
        audioHitTime1 = 0.1f;
        audioHitTime2 = 0.12f;
        audioHitTime3 = 0.3f;
        audioHitTime3_2 = 0.3f;
        
        // Asetetaan iskujen väliin jäävät odotusajat
        waitforisku2 = 0.4f;
        waitforisku3 = 0.5f;
        waitforisku3_2 = 0.5f;

        // Asetetaan heitto-otteiden ajat
        throwtime = 0f;
	}

    /*
	 * PÄIVITYS METODI
	 */
    void Update()
    {
        //Kuollessa enabloidaan kuolemanmenu
        if (playDieAnimation == true)
        {
            // Once the die clip has run 1.6 s and the count of DieMenu-tagged objects is not
            // exactly one, the menu is spawned. Setting timeScale to 0 makes Time.deltaTime 0,
            // which freezes every countdown in this class.
            dieTimer += Time.deltaTime;

            if (GameObject.FindGameObjectsWithTag("DieMenu").Length != 1 && dieTimer > 1.6f)
            {
                Instantiate(this.DieMenu, new Vector3(0f, 115f, 10.0f), transform.rotation);
                DieMenuTimer = 4f;
                Time.timeScale = 0f;
                playDieAnimation = false;
                dieTimer = 0f;
            }
        }

        if (PlayerHealth.dead == true)
        {
            // The enabled check stops the die clip from restarting on every frame while it is
            // still playing.
            if (Animaatio.animation["die"].enabled == false)
            {
                playDieAnimation = true;
                Animaatio.animation.Play("die");
            }
        }

        // Etsitään vihollisten määrä
        numberOfEnemies = GameObject.FindGameObjectsWithTag("Enemy").Length;

        // Nollataan heiton aika
        if (heittoaika <= 0)
        {
            // The clamp runs before the decrement below, so a counter can sit slightly under 0
            // until the next frame. Checks that compare with == 0 pass only from that next frame
            // on. The same pattern is used for motorstart and the other countdowns.
            heittoaika = 0;
        }

        if (heittoaika > 0)
        {
            heittoaika = heittoaika - Time.deltaTime;
        }


        // Nollataan moottorin audion aika
        if (motorstart <= 0)
        {
            motorstart = 0;
        }

        if (motorstart > 0)
        {
            motorstart = motorstart - Time.deltaTime;
        }

        {
            // Combos are at most three presses. A fourth press leaves a string such as "jjjk" that
            // no branch matches, and it is dropped here on the next frame.
            if (combo.Length > 3)
            {
                combo = string.Empty;
            }

            // STAMINAN HÄVIÄMINEN
            if (staminaTimer <= 0)
            {
                staminaTimer = 0;
                // Adds 0.3 per frame, not per second, so the refill rate follows the frame rate.
                // At 60 frames per second it is about 18 points per second.
                stamina = stamina + 0.3f;
            }

            if (staminaTimer > 0)
            {
                staminaTimer = staminaTimer - Time.deltaTime;
            }

            // Hits in OnTriggerStay can push stamina below 0 or hoyryVoima above 100 between
            // frames. These clamps pull both back into 0..100.
            if (stamina >= 100)
            {
                stamina = 100;
            }

            //Supervoima maxaa
            if (hoyryVoima >= 100)
            {
                hoyryVoima = 100;
            }

            if (hoyryVoima <= 0)
            {
                hoyryVoima = 0;
            }

            if (stamina <= 0)
            {
                stamina = 0;
            }
        }

        switch (whichWeapon)
        {
            case 1:
                break;
            case 2:

                //Audio
                if (!audio.isPlaying)
                {
                    // Whenever the AudioSource is silent, the idle engine clip is started again.
                    audio.clip = sahaIdle;
                    audio.Play();
                }

                // On the press frame, motorstart is set to 1 after this frame's decrement has
                // already run. The startSaw call below therefore sees exactly 1 and plays the
                // start clip.
                if (Input.GetKeyDown("j") || Input.GetKeyDown("joystick 1 button 2"))
                {
                    motorstart = 1;
                    toSahaa = true;
                    Attack.Animaatio.animation.Play("sahaaidle");
                }

                if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                {
                    // Called on every held frame. After about 0.95 s of holding, motorstart drops
                    // under 0.05 and startSaw swaps to the looping cutting clip.
                    startSaw();
                    if (!Attack.Animaatio.animation["sahaawalk"].enabled)
                    {
                        Attack.Animaatio.animation.Play("sahaaidle");
                    }
                }

                if (Input.GetKeyUp("j") || Input.GetKeyUp("joystick 1 button 2"))
                {
                    // Releasing the button goes back to the looping idle clip and stops the
                    // cutting pose.
                    audio.Stop();
                    audio.loop = true;
                    audio.clip = sahaIdle;
                    audio.Play();
                    Attack.Animaatio.animation.Stop("sahaaidle");
                }

                if (Input.GetKeyDown("n") || Input.GetKeyUp("joystick 1 button 3"))
                {
                    // Stops the sound with looping off. The silence check above starts the idle
                    // clip again on the next frame, with loop still false.
                    audio.Stop();
                    audio.loop = false;
                }
                break;
        }

        // ----------------------------------KIINNIOTTO-----------------------------------------
        if (kiinniCheck > 0)
        {
            // kiinniCheck, and heitonAika below, tick here every frame no matter which weapon is
            // active.
            kiinniCheck = kiinniCheck - Time.deltaTime;
        }

        if (kiinniCheck <= 0)
        {
            // When the grab window ends, an unfinished grab or throw is dropped and turning is
            // allowed again.
            kiinniCheck = 0;
            heittoCombo = string.Empty;
            canThrow = false;
            dontTurn = false;
        }

        if (heittoCombo == string.Empty)
        {
            // A throw needs at least the first grab press recorded.
            canThrow = false;
        }

        if (heitonAika > 0)
        {
            heitonAika -= Time.deltaTime;
        }

        if (heitonAika <= 0)
        {
            heitonAika = 0;
        }

        #region Animaatiot

        //Animaatiot liikkeelle
        if (Input.GetKey("w") && Input.GetKey("d") || Input.GetKey("up") && Input.GetKey("right") || CharacterControls.up && CharacterControls.right)
        {
            // && binds tighter than ||, so each key pair is tested as a unit. The diagonals are
            // checked first, so w+d gives code 5 instead of falling into the single-key branches.
            isMoving = true;
            suuntaMuuttuja = 5;
            // A walk clip starts only when none is running, no hit lock or combo window is open,
            // no grab is active, and no bash, saw walk, super or die clip is playing.
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0  && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        // In saw mode the walk clip depends on whether the attack button is held.
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("s") && Input.GetKey("d") || Input.GetKey("down") && Input.GetKey("right") || CharacterControls.down && CharacterControls.right)
        {
            suuntaMuuttuja = 6;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("s") && Input.GetKey("a") || Input.GetKey("down") && Input.GetKey("left") || CharacterControls.down && CharacterControls.left)
        {
            suuntaMuuttuja = 7;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("w") && Input.GetKey("a") || Input.GetKey("up") && Input.GetKey("left") || CharacterControls.up && CharacterControls.left)
        {
            suuntaMuuttuja = 8;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("a") || Input.GetKey("left") || CharacterControls.left)
        {
            // Single directions are reached only when no diagonal pair matched.
            suuntaMuuttuja = 1;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("d") || Input.GetKey("right") || CharacterControls.right)
        {
            suuntaMuuttuja = 2;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("w") || Input.GetKey("up") || CharacterControls.up)
        {
            suuntaMuuttuja = 3;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else if (Input.GetKey("s") || Input.GetKey("down") || CharacterControls.down)
        {
            suuntaMuuttuja = 4;
            isMoving = true;
            if (!Animaatio.animation["walk"].enabled && animaatioLaskuri == 0 && aikaLaskuri == 0 && kiinniCheck == 0 && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahawalk"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("walk");
                        break;
                    case 2:
                        if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                        {
                            Attack.Animaatio.animation.Play("sahaawalk");
                        }
                        else
                        {
                            Attack.Animaatio.animation.Play("sahawalk");
                        }
                        break;
                }
            }
        }
        else
        {
            // Idle starts only after every one-shot or held clip has finished, so hits, grabs and
            // the bash play through before the pose changes.
            isMoving = false;
            if (!Attack.Animaatio.animation["isku1"].enabled && !Attack.Animaatio.animation["isku2"].enabled && !Attack.Animaatio.animation["isku3"].enabled && !Attack.Animaatio.animation["isku3_2"].enabled && !Attack.Animaatio.animation["hold"].enabled && !Attack.Animaatio.animation["throw"].enabled && !Attack.Animaatio.animation["shoulderbash"].enabled && !Attack.Animaatio.animation["sahaaidle"].enabled && !Attack.Animaatio.animation["super"].enabled && !Attack.Animaatio.animation["die"].enabled)
            {
                switch (whichWeapon)
                {
                    case 1:
                        Attack.Animaatio.animation.Play("idle");
                        break;
                    case 2:
                        Attack.Animaatio.animation.Play("sahaidle");
                        break;
                }
            }
        }
        #endregion

        // ST1
        if (Input.GetKey("j") && Input.GetKey("k") && hoyryVoima > 97 || Input.GetKey("joystick 1 button 2") && Input.GetKey("joystick 1 button 0") && hoyryVoima > 97)
        {
            supertimer = supertimer + Time.deltaTime; //Aktivoidaan themove jos 1.nappi pohjassa jo sekunnin verran

            // Example: holding both buttons with hoyryVoima at 98 passes 1 s, then hoyryVoima
            // drops to 1. The > 97 test then fails on the next frame, so the super fires once.
            if (supertimer > 1f)
            {
                gotosuper = true;
                hoyryVoima = 1;
                effectbool = true;
            }
        }
        else if (Input.GetKeyUp("j") || Input.GetKeyUp("k") || Input.GetKeyUp("joystick 1 button 2") || Input.GetKeyUp("joystick 1 button 0"))
        {
            // Releasing any of the four buttons restarts the one-second hold.
            supertimer = 0f;
        }

        if (effectbool)
        {
            // Spawned once at a fixed world position, guarded by effectbool.
            GameObject.Instantiate(this.MustaTausta, new Vector3(1, 120, 6), transform.rotation);
            effectbool = false;
        }

        if (gotosuper)
        {
            supertimer = 0;
            // The super clip is replayed on every frame for 2 s. After that, only Enemy-tagged
            // objects get the "super" message; Boss-tagged ones do not.
            Attack.Animaatio.animation.Play("super");
            staysupertimer = staysupertimer + Time.deltaTime;
            if (staysupertimer > 2f)
            {
                staysupertimer = 0;
                gotosuper = false;
                foreach (GameObject Vihollinen in GameObject.FindGameObjectsWithTag("Enemy"))
                {
                    Vihollinen.SendMessage("super", 1, SendMessageOptions.DontRequireReceiver);
                    numberOfEnemies++;
                }
            }

        }

		#region Bash
        if (Input.GetKeyDown("a") || Input.GetKeyDown("left"))
        {
            if (bashString == string.Empty || bashString == "a")
            {
                // A repeated direction is appended, and any other key restarts the string.
                // Example: a at 0 s gives "a", a at 0.3 s gives "aa", and j within 0.4 s of the
                // last tap bashes. A third a instead restarts at "a".
                bashString = bashString + "a";
            }
            else
                bashString = "a";

            bashBufferTime = bashBuffer;
        }

        if (Input.GetKeyDown("d") || Input.GetKeyDown("right"))
        {
            if (bashString == string.Empty || bashString == "d")
            {
                bashString = bashString + "d";
            }
            else
                bashString = "d";

            bashBufferTime = bashBuffer;
        }

        if (Input.GetKeyDown("w") || Input.GetKeyDown("up"))
        {
            if (bashString == string.Empty || bashString == "w")
            {
                bashString = bashString + "w";
            }
            else
                bashString = "w";

            bashBufferTime = bashBuffer;
        }

        if (Input.GetKeyDown("s") || Input.GetKeyDown("down"))
        {
            if (bashString == string.Empty || bashString == "s")
            {
                bashString = bashString + "s";
            }
            else
                bashString = "s";

            bashBufferTime = bashBuffer;
        }

        // BashBufferin delayn aika
        if (bashBufferTime > 0)
        {
            bashBufferTime = bashBufferTime - Time.deltaTime;
        }

        if (bashBufferTime <= 0)
        {
            // The tap window has expired, so the sequence must start again.
            bashBufferTime = 0;
            bashString = string.Empty;
        }
        
		if (Input.GetKeyDown("j") && bashString == "aa" || Input.GetKeyDown("j") && bashString == "ww" || Input.GetKeyDown("j") && bashString == "ss" || Input.GetKeyDown("j") && bashString == "dd" || Input.GetKeyDown ("joystick button 2") && bashString == "aa" || Input.GetKeyDown ("joystick button 2") && bashString == "ww" || Input.GetKeyDown ("joystick button 2") && bashString == "ss" || Input.GetKeyDown ("joystick button 2") && bashString == "dd")
        {
			bashString = string.Empty;
			// The player object handles the bash movement. OnTriggerStay then applies its damage
			// while CharacterControls.bashBool is set.
			pelaaja.SendMessage("bash", 1, SendMessageOptions.DontRequireReceiver);
			Attack.Animaatio.animation.Play("shoulderbash");
        }

        if (Input.GetKeyDown("j") || Input.GetKeyDown("joystick button 2"))
        {
            // Every j press clears the tap sequence. This runs after the bash check, so the same
            // press can still trigger a bash.
            bashString = string.Empty;
        }

		#endregion

        switch (whichWeapon)
        {
            case 1:

                if (animaatioLaskuri <= 0)
                {
                    // animaatioLaskuri and aikaLaskuri tick only while weapon 1 is active.
                    animaatioLaskuri = 0;
                }

                if (animaatioLaskuri > 0)
                {
                    animaatioLaskuri = animaatioLaskuri - Time.deltaTime;
                }

                if (aikaLaskuri <= 0)
                {
                    // The window has expired, so the chain ends and movement is released.
                    aikaLaskuri = 0;
                    combo = string.Empty;
                    dontMove = false;
                }

                if (aikaLaskuri > 0)
                {
                    aikaLaskuri = aikaLaskuri - Time.deltaTime;
                }

                //Combojen toteutusperiaate
                if ((Input.GetKeyDown("j") || Input.GetKeyDown("joystick 1 button 2")) && aikaLaskuri > 0 && heittoaika == 0 && animaatioLaskuri == 0 && stamina > 0 && !Attack.Animaatio.animation["die"].enabled && !Attack.Animaatio.animation["shoulderbash"].enabled || (Input.GetKeyDown("j") || Input.GetKeyDown("joystick 1 button 2")) && combo == string.Empty && heittoaika == 0 && animaatioLaskuri == 0 && stamina > 0 && !Attack.Animaatio.animation["die"].enabled && !Attack.Animaatio.animation["shoulderbash"].enabled)
                {
                    // A j press is accepted either to continue a chain while aikaLaskuri > 0 or to
                    // start a new one when combo is empty, and only after animaatioLaskuri has
                    // reached 0. Example: "j", then j again 0.2 s later, gives "jj".
                    combo = combo + "j";
                    lyontiTehty = true;
                    isHitting = true;
                    // Only picks the swish clip. It is played when audioTimer reaches 0.
                    chooseRandomHit();
                    dontMove = false;
                    hitAudioBool = true;

                }


                if (Input.GetKeyDown("k") || Input.GetKeyDown("joystick 1 button 0"))
                {
                    // Unlike j, k needs an open window, so it can only extend a chain that j
                    // started. After "jj" it makes the "jjk" finisher; after "j" it makes "jk",
                    // which is cleared below.
                    if (aikaLaskuri > 0 && heittoaika == 0 && animaatioLaskuri == 0 && stamina > 0 && !Attack.Animaatio.animation["shoulderbash"].enabled)
                    {
                        combo = combo + "k";
                        lyontiTehty = true;
                        isHitting = true;
                        chooseRandomHit();
                        dontMove = false;
                        hitAudioBool = true;
                    }


                }

                //Pakolliset delayit audioille, eli että audiot toistetaan vain kerran ja häiriöt poistetaan

                if (audioTimer > 0)
                {
                    audioTimer = audioTimer - Time.deltaTime;
                }

                if (audioTimer <= 0)
                {
                    audioTimer = 0;
                }




                // Each recognised string runs its block once, because isHitting is cleared. The
                // block sets three timers; for "j" they are aikaLaskuri 0.4, animaatioLaskuri 0.13
                // and audioTimer 0.1.
                if (combo == "j" && isHitting && !Attack.Animaatio.animation["shoulderbash"].enabled)
                {
                    Debug.Log("Painoit J");
                    Attack.Animaatio.animation.Play("isku1");
                    isHitting = false;
                    dontMove = true;
                    aikaLaskuri = waitforisku2;
                    animaatioLaskuri = isku1time;
                    audioTimer = audioHitTime1;
                }

                if (combo == "jj" && isHitting)
                {
                    Debug.Log("Painoit J J");
                    // Stopping first cuts the previous hit clip so the next one starts at once.
                    Attack.Animaatio.animation.Stop();
                    Attack.Animaatio.animation.Play("isku2");
                    isHitting = false;
                    dontMove = true;
                    aikaLaskuri = waitforisku3;
                    animaatioLaskuri = isku2time;
                    audioTimer = audioHitTime2;
                }

                if (combo == "jjj" && isHitting)
                {
                    Debug.Log("Painoit J J J");
                    Attack.Animaatio.animation.Stop();
                    Attack.Animaatio.animation.Play("isku3");
                    isHitting = false;
                    dontMove = true;
                    // Both timers are 0.6, so the combo clears when the lock ends, and the next j
                    // starts a fresh chain.
                    animaatioLaskuri = isku3time;
                    aikaLaskuri = isku3time;
                    audioTimer = audioHitTime3;
                }

                if (combo == "jjk" && isHitting)
                {
                    Debug.Log("Painoit J J J");
                    Attack.Animaatio.animation.Stop();
                    Attack.Animaatio.animation.Play("isku3_2");
                    isHitting = false;
                    dontMove = true;
                    animaatioLaskuri = isku3_2time;
                    aikaLaskuri = isku3_2time;
                    audioTimer = audioHitTime3_2;
                }

                // Hittisoundin soitto

                if (audioTimer == 0 && hitAudioBool == true)
                {
                    // Plays the swish picked at the press once the audio delay has passed.
                    // OnTriggerStay deals damage under the same audioTimer == 0 condition.
                    audio.Play();
                    hitAudioBool = false;
                }


                // Iskut tehty, nollataan combo

                if (combo == "jk" && lyontiTehty)
                {
                    // These strings have no hit of their own, so they are reset on the press
                    // frame.
                    combo = string.Empty;
                    lyontiTehty = false;
                }

                if (combo == "kj" && lyontiTehty)
                {
                    combo = string.Empty;
                    lyontiTehty = false;
                }

                if (combo == "k" && lyontiTehty)
                {
                    combo = string.Empty;
                    lyontiTehty = false;
                }

                if (combo == "kk" && lyontiTehty)
                {
                    combo = string.Empty;
                    lyontiTehty = false;
                }



                break;
			default:
				break;
        }

    }

    /// <summary>
    /// Called on every held frame. motorstart is exactly 1 only on the press frame, which plays the
    /// start clip once. The cutting loop starts once motorstart falls under 0.05, and toSahaa stops
    /// that swap from repeating.
    /// </summary>
    void startSaw()
    {

        if (motorstart == 1)
        {
            audio.loop = false;
            audio.clip = sahaStart;
            audio.Play();
        }
        else if (motorstart < 0.05 && toSahaa == true)
        {
            audio.Stop();
            audio.clip = sahaSahaa;
            audio.loop = true;
            audio.Play();
            toSahaa = false;
        }
    }

    void chooseRandomHit()
    {
        // The integer Random.Range excludes its upper bound, so the result is 1, 2 or 3, and each
        // swish clip is equally likely.
        int random = Random.Range(1, 4);
        if (random == 1)
        {
            audio.clip = swish1;
        }
        else if (random == 2)
        {
            audio.clip = swish2;
        }
        else
            audio.clip = swish3;

    }

    /// <summary>
    /// Runs for each overlapping collider on every physics step, so canGrab and enemyIsDead reflect
    /// the collider handled last.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        //KIINNIOTTO
        if (other.tag == "Enemy" && heittoCombo == string.Empty)
        {
            canGrab = true;
        }
        else
        {
            canGrab = false;
        }

        //Fixing possible trackingerrors!

        if (other.name == "FSM_BillPrefab(Clone)")
        {
            // Dead state is read only from these three prefab clone names. Any other collider sets
            // enemyIsDead back to false.
            billScript = other.gameObject.GetComponent("FSM_Bill") as FSM_Bill;
            if (billScript.deadEnemy == true)
            {
                enemyIsDead = true;
            }
        }
        else if (other.name == "FSM_NTPaulPrefab(Clone)")
        {
            paulScript = other.gameObject.GetComponent("FSM_NTPaul") as FSM_NTPaul;
            if (paulScript.deadEnemy == true)
            {
                enemyIsDead = true;
            }
        }
        else if (other.name == "FSM_HHBossPrefab(Clone)")
        {
            bossScript = other.gameObject.GetComponent("FSM_HHBoss") as FSM_HHBoss;
            if (bossScript.deadEnemy == true)
            {
                enemyIsDead = true;
            }
        }
        else
        {
            enemyIsDead = false;
        }

        if (other.tag == "Enemy" || other.tag == "Boss")
        {
            if (CharacterControls.bashBool == true)
            {
                // During a bash, the first Enemy or Boss touched takes the iskuJJJ damage, and the
                // flag is cleared so the bash hits once.
                other.SendMessage("iskuJJJ", damageJJJ, SendMessageOptions.DontRequireReceiver);
                CharacterControls.bashBool = false;
                CharacterControls.bashTime = 0;
            }
        }

        if (other.tag == "Enemy" || other.tag == "Boss")
        {
            // Direction is sent on every step to each Enemy or Boss in contact.
            other.SendMessage("suunta", suuntaMuuttuja, SendMessageOptions.DontRequireReceiver);
        }

        switch (whichWeapon)
        {
            // k adds to heittoCombo either for a grab (canGrab, heitonAika 0) or for a throw
            // (canThrow). Both cases are refused during the "jjk" combo and while any hit clip is
            // playing.
            case 1:

                // KIINNIOTTO
                if ((Input.GetKeyDown("k") || Input.GetKeyDown("joystick 1 button 0")) && combo != "jjk" && canGrab == true && canThrow == false && heitonAika == 0 && !Animaatio.animation["isku3_2"].enabled && !Animaatio.animation["isku3"].enabled && !Animaatio.animation["isku2"].enabled && !Animaatio.animation["isku1"].enabled
                    || (Input.GetKeyDown("k") || Input.GetKeyDown("joystick 1 button 0")) && combo != "jjk" && canThrow == true && canGrab == false && !Animaatio.animation["isku3_2"].enabled && !Animaatio.animation["isku3"].enabled && !Animaatio.animation["isku2"].enabled && !Animaatio.animation["isku1"].enabled)
                {
                    // A press adds one "k", however many enemies or physics steps call this.
                    if (other.tag == "Enemy" && kLuettuFrame != Time.frameCount)
                    {
                        heittoCombo = heittoCombo + "k";
                        kLuettuFrame = Time.frameCount;
                    }
                }

                // The grab opens a 1.8 s window in which a second k throws.
                if (heittoCombo == "k" && canGrab == true && vihuNurin == false)
                {
                    Animaatio.animation.Play("hold");
                    kiinniCheck = 1.8f;
                    canGrab = false;
                    canThrow = true;

                    // Sendmessage to hold enemy
                    if (other.tag == "Enemy")
                    {
                        // Searches every Enemy within 100 units for the nearest one. With none in
                        // range, closest keeps its earlier value.
                        dist = 100.0f;
                        foreach (GameObject seekedGo in GameObject.FindGameObjectsWithTag("Enemy"))
                        {
                            if (dist > Vector3.Distance(seekedGo.transform.position, transform.position))
                            {
                                dist = Vector3.Distance(seekedGo.transform.position, transform.position);
                                closest = seekedGo.gameObject;
                            }
                        }
                        closest.SendMessage("toHold", 1, SendMessageOptions.DontRequireReceiver);
                    }

                }

                else if (heittoCombo == "kk" && canThrow == true && kiinniCheck > 0 && vihuNurin == false)
                {
                    // The second k within the window throws the enemy held since the grab.
                    Animaatio.animation.Play("throw");
                    heittoCombo = string.Empty;
                    canThrow = false;

                    // Sendmessage to throw enemy
                    closest.SendMessage("toThrown", 1, SendMessageOptions.DontRequireReceiver);

                    // The short remaining window keeps walk clips blocked and dontTurn set for
                    // 0.45 s. heitonAika holds off a new grab for 1 s.
                    kiinniCheck = 0.45f;

                    heitonAika = 1f;
                    dontTurn = true;
                }

                // Pelaajan aiheuttama VAHINKO ja muut vastaavat

                if (combo == "j" && lyontiTehty == true && audioTimer == 0 && enemyIsDead == false)
                {
                    if (other.tag == "Enemy" || other.tag == "Boss")
                    {
                        // Example: hoyryVoima 95 goes to 99, which is enough for the super.
                        // Stamina drops by 7 and stays unrefilled for 2 s.
                        hoyryVoima = hoyryVoima + hoyryVoimaIncrease;
                        lyontiTehty = false;
                        stamina = stamina - staminaDecrease1;
                        staminaTimer = staminaTimerRaja;
                        other.SendMessage("iskuJ", damageJ, SendMessageOptions.DontRequireReceiver);
                        other.SendMessage("stun", stunAika, SendMessageOptions.DontRequireReceiver);
                    }
                }

                if (combo == "jj" && lyontiTehty == true && audioTimer == 0 && enemyIsDead == false)
                {
                    if (other.tag == "Enemy" || other.tag == "Boss")
                    {
                        hoyryVoima = hoyryVoima + hoyryVoimaIncrease;
                        lyontiTehty = false;
                        stamina = stamina - staminaDecrease2;
                        staminaTimer = staminaTimerRaja;
                        other.SendMessage("iskuJJ", damageJJ, SendMessageOptions.DontRequireReceiver);
                        other.SendMessage("stun", stunAika, SendMessageOptions.DontRequireReceiver);
                    }
                }

                // The third hit uses the largest stamina cost, 14.
                if (combo == "jjj" && lyontiTehty == true && audioTimer == 0 && enemyIsDead == false)
                {
                    if (other.tag == "Enemy" || other.tag == "Boss")
                    {
                        hoyryVoima = hoyryVoima + hoyryVoimaIncrease;
                        lyontiTehty = false;
                        stamina = stamina - staminaDecrease3;
                        staminaTimer = staminaTimerRaja;
                        other.SendMessage("iskuJJJ", damageJJJ, SendMessageOptions.DontRequireReceiver);
                        other.SendMessage("stun", stunAika, SendMessageOptions.DontRequireReceiver);
                    }
                }

                if (combo == "jjk" && lyontiTehty == true && audioTimer == 0 && enemyIsDead == false)
                {
                    if (other.tag == "Enemy" || other.tag == "Boss")
                    {
                        hoyryVoima = hoyryVoima + hoyryVoimaIncrease;
                        lyontiTehty = false;
                        stamina = stamina - staminaDecrease3;
                        staminaTimer = staminaTimerRaja;
                        // The "jjk" finisher sends its own message name but the same damage value
                        // as "jjk"'s sibling "jjj".
                        other.SendMessage("iskuJJK", damageJJJ, SendMessageOptions.DontRequireReceiver);
                        other.SendMessage("stun", stunAika, SendMessageOptions.DontRequireReceiver);
                    }
                }
                break;
            case 2:

                //SAHA
                if (Input.GetKey("j") || Input.GetKey("joystick 1 button 2"))
                {
                    // While j is held, each physics step sends saw damage to each Enemy contact
                    // and drains 0.2 hoyryVoima. A full 100 lasts 500 such calls, and the saw
                    // deals nothing once hoyryVoima reaches 0.
                    if (hoyryVoima > 0)
                    {
                        if (other.tag == "Enemy")
                        {
                            other.SendMessage("saha", damageSaha, SendMessageOptions.DontRequireReceiver);
                            hoyryVoima = hoyryVoima - 0.2f;
                        }
                    }
                }
                break;
        }
    }

}
