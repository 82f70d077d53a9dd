/*
 * Keeps the player's health, coins, bought weapon and checkpoint as static fields that any script
 * can read. It opens the pause menu on Escape, and each frame clamps health to 0..100 and sets
 * dead when health reaches 0. The other methods adjust health, coins or the weapon.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

    public static float hitPoints = 100f;
    public float hitPointsGui = 0f;
    public int maxHp = 0;
    public static float hoyryVoima = 0f;
    public static int Coins = 0;
	public static int checkPointCoins = 0;
    public GameObject PauseMenu;
    public static bool menussa = false;
	public static bool dead = false;
    public static int boughtweapon = 0;
    public static Vector3 checkPointPosition;
    public GUIStyle hpStyle;
    


	
    void Start() {
        checkPointPosition = new Vector3(7,1,4);
        maxHp = 100;

    }

    void Update() {

        // menussa stops repeated Escape presses from stacking menus; it must be cleared again
        // before the next pause.
        if (Input.GetKeyDown(KeyCode.Escape) && menussa == false) {
            menussa = true;
            Time.timeScale = 0;
            Instantiate(PauseMenu, new Vector3(7, 108, 34), transform.rotation);
        }

		if (hitPoints >= 0) {
			dead = false;
		}
		
		if (hitPoints <= 0) {
			hitPoints = 0;
			dead = true;
		}

        if (hitPoints > 100) {
            hitPoints = 100;
        }

        hitPointsGui = Mathf.Round(hitPoints);

    }
        
    void ApplyDamage(float damage) {
        Debug.Log("Vihu osui!");

        // Once health is at zero, further hits are skipped. A hit larger than the remaining health
        // can still push it negative until Update clamps it.
        if (hitPoints <= 0) {
            return;
        }

        hitPoints -= damage;

        if (hitPoints <= 0) {
            Debug.Log("Kuolit noob");
        }
    }

    /// <summary>
    /// Health can exceed 100 here until the next Update clamps it.
    /// </summary>
    void healthcollectible(float health) {
        Debug.Log("Sait helaa!");
        hitPoints += health;
    }

    void coin(int money) {
        Debug.Log("Sait helaa!");
        Coins += money;
    }

    void setBoughtWeapon(int w) {
        boughtweapon = w;
    }
}
