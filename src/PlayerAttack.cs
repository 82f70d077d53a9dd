/*
 * Handles the player's melee combos, stamina and special power. Update counts down the attack,
 * combo and stamina timers and regenerates stamina. OnTriggerStay turns Jump and N presses into
 * combo steps, each of which sends damage messages to Enemy-tagged colliders in contact and fills
 * voima, and a Fire1 release spends voima on a special hit. comboChooser remembers the step the
 * next press can extend, iskuBufferTime is the window for that press, and attackTimer blocks
 * opening a new chain.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour {

    public int dmg = 2;
    public int dmg2 = 5;
    public int dmg3 = 5;
    public int superdmg = 3;
    public int kiinnidmg = 3;
    public int heittodmg2 = 3;
    public int comboheittodmg = 3;
    public int comboturbodmg = 3;
    public float attackTimer = 0f;
    public float coolDown = 0.5f;
    public float iskuBufferTime = 0f;
    public float iskuBufferCooldown = 0.5f;
    public float kiinniBufferCooldown = 0.5f;
    public float stunTime = 0f;
    public float stamina = 0f;
    public float staminaTimer = 0f;
    public float staminaCooldown = 0f;
    public float staminaKerroin = 0f;
    public float staminaGui = 0f;
    public float maxStam = 100f;
    /// <summary>
    /// comboCheck is the step to apply in this call (0 for none, 1 to 6), and comboChooser is the
    /// step the next press may extend: 1 and 2 for Jump chains, 4 for N.
    /// </summary>
    public int comboCheck = 0;
    public int comboChooser = 0;
    public GUIStyle stamBar;
    public GUIStyle voimaBar;
    /// <summary>
    /// Power gained at 10 per enemy hit and spent at 20 per special; from the starting 1, five hits
    /// reach the cap of 51.
    /// </summary>
    public int voima = 0;
    public int maxVoima = 51;
    private int voimakorjain = 0;
    /// <summary>
    /// Frame number of the last OnTriggerStay call; -1 makes the first call count as new.
    /// </summary>
    private int luettuFrame = -1;
    public GUIStyle takaboksi;
    
    

    void Start()
    {
        stamina = 100f;
        attackTimer = 0f;
        coolDown = 0.5f;

        staminaTimer = 0f;
        staminaCooldown = 1.5f;
        staminaKerroin = 3.5f;
        maxStam = 100f;
        comboCheck = 0;
        comboChooser = 0;
        iskuBufferTime = 0f;
        iskuBufferCooldown = 0.5f;
        kiinniBufferCooldown = 0.5f;
        voima = 1;
        maxVoima = 51;
    }
    void Update()
    {
        if (attackTimer > 0f)
        {
            attackTimer -= Time.deltaTime;
        }
        if (attackTimer < 0f)
        {
            attackTimer = 0f;
        }
        if (iskuBufferTime > 0f)
        {
            iskuBufferTime -= Time.deltaTime;
        }
        if (iskuBufferTime < 0f)
        {
            iskuBufferTime = 0f;
        }
        if (staminaTimer > 0f)
        {
            staminaTimer -= Time.deltaTime;
        }
        if (staminaTimer < 0f)
        {
            staminaTimer = 0f;
        }
        // Regeneration runs only once staminaTimer is zero. With the Start factor of 3.5 it adds
        // 35 stamina per second, so refilling from 0 to 100 takes about 2.9 s.
        if (staminaTimer == 0f)
        {
            stamina += 10 * staminaKerroin * Time.deltaTime;
        }
        if (stamina > 100f)
        {
            stamina = 100f;
        }
        if (stamina <= 0f)
        {
            stamina = 0f;
        }

        staminaGui = Mathf.Round(stamina);

        // Releasing Jump also costs 5 stamina and restarts both the attack and stamina cooldowns,
        // separately from the press handled in OnTriggerStay.
        if (Input.GetButtonUp("Jump") && attackTimer == 0f && stamina > 10f)
        {
            stamina -= 5;
            staminaTimer = staminaCooldown;
            attackTimer = coolDown;
        }

    }
    void OnTriggerStay(Collider otherObject)
    {
      

        // A press is read once a frame, however many colliders or physics steps call this.
        bool uusiFrame = Time.frameCount != luettuFrame;
        luettuFrame = Time.frameCount;

        // In the Jump chain, an opening press needs attackTimer at zero. A press inside the buffer
        // window after step 1 gives step 2, and a press after step 2 gives step 3 and ends the
        // chain. Every step needs stamina above 20.
        if (uusiFrame && Input.GetButtonDown("Jump") && stamina > 20f && iskuBufferTime > 0f && comboChooser == 2)
        {
            comboCheck = 3;
            comboChooser = 0;
        }
        else if (uusiFrame && Input.GetButtonDown("Jump") && stamina > 20f && iskuBufferTime > 0f && comboChooser == 1)
        {
            comboCheck = 2;
            comboChooser = 2;
        }
        else if (uusiFrame && Input.GetButtonDown("Jump") && attackTimer == 0f && stamina > 20f)
        {
            comboCheck = 1;
            comboChooser = 1;
        }

        // In the N chain, an opening press gives step 4, N after step 4 gives step 5, and N after
        // Jump step 2 gives step 6. These checks come after the Jump ones, so pressing both keys
        // in one frame leaves the N result.
        if (uusiFrame && Input.GetKeyDown(KeyCode.N) && stamina > 20f && iskuBufferTime > 0f && comboChooser == 2)
        {
            comboCheck = 6;
            comboChooser = 0;
        }
        else if (uusiFrame && Input.GetKeyDown(KeyCode.N) && stamina > 20f && iskuBufferTime > 0f && comboChooser == 4)
        {
            comboCheck = 5;
            comboChooser = 0;
        }
        else if (uusiFrame && Input.GetKeyDown(KeyCode.N) && attackTimer == 0f && stamina > 20f)
        {
            comboCheck = 4;
            comboChooser = 4;
        }

        // Step 1 opens the buffer window only when this collider is an enemy, so a miss does not
        // let the chain continue; the later steps set the window either way. Steps 1 to 4 also
        // stun the enemy for the window length.
        if (comboCheck == 1)
        {
            stamina -= 5;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("iskuJ", dmg, SendMessageOptions.DontRequireReceiver);
                otherObject.SendMessage("stun", iskuBufferCooldown, SendMessageOptions.DontRequireReceiver);
                voima += 10;
                if (voima >= maxVoima)
                {
                    voima = maxVoima;
                }
                iskuBufferTime = iskuBufferCooldown;
            }
            comboCheck = 0;
            attackTimer = coolDown;
        }
        
        if (comboCheck == 2)
        {
            stamina -= 3;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("iskuJJ", dmg2, SendMessageOptions.DontRequireReceiver);
                otherObject.SendMessage("stun", iskuBufferCooldown, SendMessageOptions.DontRequireReceiver);
                voima += 10;
                if (voima >= maxVoima)
                {
                    voima = maxVoima;
                }
            }
            comboCheck = 0;
            iskuBufferTime = iskuBufferCooldown;
            attackTimer = coolDown;
        }

        if (comboCheck == 3)
        {
            stamina -= 3;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("iskuJJJ", dmg3, SendMessageOptions.DontRequireReceiver);
                otherObject.SendMessage("stun", iskuBufferCooldown, SendMessageOptions.DontRequireReceiver);
                voima += 10;
                if (voima >= maxVoima)
                {
                    voima = maxVoima;
                }
            }
            comboCheck = 0;
            // Step 3 closes the window, so the next press must start a fresh chain.
            iskuBufferTime = 0f;
            attackTimer = coolDown;
        }

        if (comboCheck == 4)
        {
            stamina -= 3;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("iskuK", kiinnidmg, SendMessageOptions.DontRequireReceiver);
                otherObject.SendMessage("stun", kiinniBufferCooldown, SendMessageOptions.DontRequireReceiver);
                voima += 10;
                if (voima >= maxVoima)
                {
                    voima = maxVoima;
                }
            }
            comboCheck = 0;
            iskuBufferTime = kiinniBufferCooldown;
            attackTimer = coolDown;
        }

        if (comboCheck == 5)
        {
            stamina -= 3;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("iskuKK", heittodmg2, SendMessageOptions.DontRequireReceiver);
                voima += 10;
                if (voima >= maxVoima)
                {
                    voima = maxVoima;
                }
            }
            comboCheck = 0;
            iskuBufferTime = iskuBufferCooldown;
            attackTimer = coolDown;
        }

        if (comboCheck == 6)
        {
            stamina -= 3;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("iskuJJK", comboheittodmg, SendMessageOptions.DontRequireReceiver);
                voima += 10;
                if (voima >= maxVoima)
                {
                    voima = maxVoima;
                }
            }
            comboCheck = 0;
            iskuBufferTime = iskuBufferCooldown;
            attackTimer = coolDown;
        }

        // Spends 20 voima and pauses stamina regeneration even when this collider is not an enemy;
        // only Enemy-tagged colliders receive erikoisisku.
        if (Input.GetButtonUp("Fire1") && stamina > 20f && voima >= 20)
        {
            voima -= 20;
            staminaTimer = staminaCooldown;
            if (otherObject.tag == "Enemy")
            {
                otherObject.SendMessage("erikoisisku", superdmg, SendMessageOptions.DontRequireReceiver);
            }
        }

	}
}
