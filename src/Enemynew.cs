/*
 * Drives one enemy that turns toward the object tagged Player, walks at it and sends it
 * ApplyDamage every coolDown seconds once within 2.5 units. Each Update first counts down the stun
 * and grab timers, then runs any knockback slide. After that, and only while unstunned, it runs
 * exactly one of three branches: the throw arc, being held at dmgCollider, or the normal chase and
 * attack. The knockback and the throw share cTime, and each resets it to 0 when it finishes. Every
 * hit handler subtracts its damage and calls kuolema, which spawns coins and destroys the enemy
 * once curHp reaches zero or below.
 */
using System;
using UnityEngine;

public class Enemynew : MonoBehaviour
{
    public float speed = 14.0f;
    public int curHp = 20;
    public int maxHp = 20;
    private float damage;
    public float attackTimer;
    public float coolDown;
    public Transform target;
    public int maxDist;
    public float stunCheck;
    private bool kiinni;
    /// <summary>
    /// Transform of the scene object named dmgCollider; while kiinni is set, the enemy is snapped
    /// to its position every frame.
    /// </summary>
    private Transform dmgcollider;
    /// <summary>
    /// Time left in this enemy's grab; when it runs out the enemy is let go.
    /// </summary>
    public float kiinniCheck;
    public GUIStyle vihuHpBar;
    public GameObject coin;
    /// <summary>
    /// Set by iskuKK and cleared by Update once cTime passes 3.
    /// </summary>
    public bool heitto;
    //heittoliikkeen tarvitsemia kamaa
    Vector3 startPos = new Vector3(0.0f, 0.0f, 0.0f);
    Vector3 endPos = new Vector3(0.0f, 0.0f, 10.0f);
    /// <summary>
    /// Progress of the knockback or throw interpolation; a value of exactly 0 makes the next frame
    /// capture a fresh start and end position.
    /// </summary>
    private float cTime = 0f;
    /// <summary>
    /// Static, so every enemy instance is thrown by the same offset on x and z.
    /// </summary>
    public static int heittoX;
    public static int heittoZ;
    private bool knockBack;
    public static int knockbackX;
    public static int knockbackZ;
    /// <summary>
    /// Peak extra height of the throw arc, reached when cTime is 0.5.
    /// </summary>
    float trajectoryHeight = 2.0f;


    void Start()
    {
        // Both lookups run once at start, so the Player-tagged object and dmgCollider must already
        // exist when the enemy spawns.
        target = GameObject.FindWithTag("Player").transform;
        dmgcollider = GameObject.Find("dmgCollider").transform;
        this.transform.LookAt(target);
        maxDist = 2;

        attackTimer = 0f;
        coolDown = 2.0f;
        damage = 2.0f;
        cTime = 0f;
        stunCheck = 0f;
    }


    void Update()
    {
        if (stunCheck > 0)
        {
            stunCheck -= Time.deltaTime;

        }
        // Snapping to exactly 0 matters because the behaviour branch below tests stunCheck == 0;
        // for example, 0.01 - 0.016 leaves -0.006, which becomes 0.
        if (stunCheck < 0)
        {
            stunCheck = 0;
        }
        if (kiinniCheck > 0)
        {
            kiinniCheck -= Time.deltaTime;
        }
        // The grab ends only on the frame the timer drops below zero, and that is where kiinni is
        // cleared.
        if (kiinniCheck < 0)
        {
            kiinniCheck = 0;
            kiinni = false;
        }
        if (knockBack)
        {
            // The start and end points are captured only on the first frame, so the slide is a
            // fixed offset from where the hit landed.
            if (cTime == 0)
            {
                startPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                endPos = new Vector3(this.transform.position.x + knockbackX, this.transform.position.y, this.transform.position.z + knockbackZ);
            }
            // Multiplying by 10 makes the slide take about 0.1 s. Lerp clamps t at 1, so the
            // position stays at endPos until cTime passes 1.
            cTime += Time.deltaTime * 10f;
            Vector3 newPosition = Vector3.Lerp(startPos, endPos, cTime);
           
            this.transform.position = newPosition;
            if (cTime > 1.0)
            {
                cTime = 0f;
                knockBack = false;
            }
        }
        // A stun freezes the throw, the grab and the chase, but not the knockback above.
        if (stunCheck == 0){
            if (heitto)
            {
                kiinni = false;
                if (cTime == 0)
                {
                    startPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                    endPos = new Vector3(this.transform.position.x + heittoX, this.transform.position.y, this.transform.position.z + heittoZ);

                }
                // At a rate of 2, Lerp reaches endPos at cTime 1, about 0.5 s in. The flag stays
                // set until cTime passes 3, about 1.5 s, and for that time the enemy rests at
                // endPos.
                cTime += Time.deltaTime * 2f;
                Vector3 newPosition = Vector3.Lerp(startPos, endPos, cTime);
                // Clamp01 keeps the sine arc within 0..π, so the extra height returns to 0 after
                // cTime 1. For example, at cTime 0.5 it adds 2 * sin(π/2) = 2.
                newPosition.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);

                this.transform.position = newPosition;
                if (cTime > 3.0)
                {
                    cTime = 0f;
                    heitto = false;
                }

            }
            else if (kiinni)
            {
                this.transform.position = dmgcollider.position;
            }
            else
            {
                if (attackTimer > 0)
                    attackTimer -= Time.deltaTime;

                // The countdown is clamped to 0 so that the equality test below can fire.
                if (attackTimer < 0)
                {
                    attackTimer = 0;
                }
                if (attackTimer == 0)
                {
                    float dist = Vector3.Distance(target.transform.position, this.transform.position);
                    // The attack range of 2.5 is larger than the stopping distance maxDist of 2,
                    // so a stopped enemy can still hit.
                    if (dist < 2.5f)
                    {
                        Attack();
                        attackTimer = coolDown;
                    }
                }

                this.transform.LookAt(target);
                Vector3 dir = (target.transform.position - this.transform.position).normalized;
                float dot = Vector3.Dot(dir, this.transform.forward);
                // After LookAt, forward points at the target, so this moves straight toward it and
                // stops within maxDist.
                if (Vector3.Distance(target.position, this.transform.position) > maxDist)
                {
                    // Moves speed units a second.
                    this.transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);
                }
            }
        }
    }


    void Attack()
    {
        // DontRequireReceiver keeps the call from raising an error when nothing on the target
        // handles ApplyDamage.
        target.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    }


    private void iskuJ(int dmg)
    {
        curHp -= dmg;

        kuolema();

    }

    private void iskuJJ(int dmg)
    {
        curHp -= dmg;

        kuolema();
    }

    private void iskuJJJ(int dmg)
    {
        curHp -= dmg;

        kuolema();
        knockBack = true;
    }

    private void iskuJJK(int dmg)
    {
        curHp -= dmg;

        kuolema();

    }

    private void iskuK(int dmg)
    {
        curHp -= dmg;

        kuolema();
        // Holds the enemy at dmgCollider for 2 seconds, counted down in Update.
        kiinni = true;
        kiinniCheck = 2;
    }

    private void iskuKK(int dmg)
    {
        curHp -= dmg;

        kuolema();
        // Update clears kiinni when the throw runs, so a throw ends any grab.
        heitto = true;
    }

    private void saha(int dmg)
    {
        curHp -= dmg;


        kuolema();
    }

    private void erikoisisku(int superdmg)
    {
        Debug.Log("KAMEHAMEHADOUKEN");
        curHp -= superdmg;

        kuolema();

    }

    /// <summary>
    /// At zero HP drops 1 to 9 coins, drawn once, and destroys the enemy.
    /// </summary>
    private void kuolema()
    {
        if (curHp <= 0)
        {
            Debug.Log("Tuhosit vihun!");
            int kolikot = UnityEngine.Random.Range(1, 10);
            for (int i = 0; i < kolikot; i++)
            {
                // Each coin spawns at the enemy's position and rotation before the enemy is
                // destroyed.
                Instantiate(coin, transform.position, transform.rotation);
            }

            Destroy(gameObject);
        }


    }
    private void stun(float stuntime=0)
    {
        Debug.Log("vihu stunnissa");
        // Calling this with no argument sets stunCheck to 0, which ends any stun.
        stunCheck = stuntime;
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 30, 120, 20), "Enemy health: " + curHp);
        // The bar width scales from 250 px at full HP; for example, curHp 10 of 20 gives 125.
        GUI.Box(new Rect(125, 30, 250f * curHp / maxHp, 20), "" + curHp, vihuHpBar);

    }

}
