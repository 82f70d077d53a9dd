using UnityEngine;

/// <summary>
/// Simpler enemy: chases only inside targetRange, stops at maxDist, and takes damage through
/// ApplyDamage.
/// </summary>
public class Enemynewalk : MonoBehaviour
{
    // Wander speed setting
    public float speed = 1.0f;

    // Distance until enemy stops approaching.
    public int maxDist = 5;

    // Set a range for the Enemy that he targets the Player
    public float targetRange = 10.0f;

    // Damage per hit
    private float damage;
    // Remaining time until next attack is allowed.
    public float attackTimer;
    // Cooldown between subsequent attacks.
    public float coolDown;

    // Reference to target Transform
    public Transform target;

    public float hitPoints;


    // Use this for initialization
    void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
        this.transform.LookAt(target);

        hitPoints = 5;
        attackTimer = 0f;
        coolDown = 2.0f;
        damage = 2.0f;

    }

    // Update is called once per frame
    void Update()
    {
        if (attackTimer > 0)
            attackTimer -= Time.deltaTime;

        if (attackTimer < 0)
        {
            attackTimer = 0;
        }

        // If the target is inside the attack range and cooldown time has passed, attack the target.
        if (attackTimer == 0)
        {
            float dist = Vector3.Distance(target.transform.position, this.transform.position);
            if (dist < 2.5f)
            {
                Attack();
                attackTimer = coolDown;
            }
        }

        this.transform.LookAt(target);

        Vector3 dir = (target.transform.position - this.transform.position).normalized;
        float dot = Vector3.Dot(dir, this.transform.forward);
        if (Vector3.Distance(target.position, this.transform.position) < targetRange)
        {
            Vector3 dirr = (target.transform.position - this.transform.position).normalized;
            float dott = Vector3.Dot(dirr, this.transform.forward);


            if (Vector3.Distance(target.position, this.transform.position) > maxDist)
            {
                // Moves speed units a second.
                this.transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);
            }

        }


    }

    void Attack()
    {
        target.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        Debug.Log("Vihu osui!");

    }

    /// <summary>
    /// The early return keeps a dead enemy from running Destroy again while more hits arrive in the
    /// same frame.
    /// </summary>
    private void ApplyDamage(float dmg)
    {
        Debug.Log("Osui!");

        if (hitPoints <= 0)
            return;

        hitPoints -= dmg;

        if (hitPoints <= 0)
        {
            Debug.Log("Tuhosit vihollisen");
            Destroy(gameObject);
        }

    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 30, 120, 20), "Enemy health: " + hitPoints);
    }

}
