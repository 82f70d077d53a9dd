/*
 * When the Player enters its trigger, it saves this position and the current coin count to
 * PlayerHealth for respawn and sets Checkpoint.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
    public static bool Checkpoint;
	void Start () {
	}
	
	void Update () {
	}
	
	void OnTriggerEnter (Collider other) {
	if (other.tag == "Player") {
        PlayerHealth.checkPointPosition = transform.position;
        PlayerHealth.checkPointCoins = PlayerHealth.Coins;
        Checkpoint = true;
        }
    }
}
