/*
 * An axe on the ground: it hops up to 2 units in x and z on an arc up to 2 high. While the Player
 * is in its trigger, K or keypad 1 records weapon 3 as bought, sends setWeapon 3 to the player,
 * and removes the axe.
 */
using UnityEngine;

public class KirvesMaasta : MonoBehaviour {
	
	private float cTime;
	private Vector3 startPos;
    private Vector3 endPos;
	float trajectoryHeight;
	float randx, randz;
	private Transform playeri;

	void Start () {
		cTime = 0;
		playeri = GameObject.FindWithTag("Player").transform;
		trajectoryHeight = Random.Range (0, 2f);
		randx = Random.Range (-2, 2f);
		randz = Random.Range (-2, 2f);
	}
	
	// Update is called once per frame
	void Update () {
		if(cTime < 2){
			if(cTime == 0){
                // cTime is exactly 0 only on the first frame, so the start and end of the arc are
                // captured once.
                startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                endPos = new Vector3(transform.position.x + randx, transform.position.y, transform.position.z + randz);
			}
			// The arc ends at cTime 1, about 0.5 s; until cTime reaches 2, Lerp and Clamp01 keep
			// it at endPos.
			cTime += Time.deltaTime * 2;
			
			Vector3 currentPos = Vector3.Lerp(startPos, endPos, cTime);
			currentPos.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);
			
			transform.position = currentPos;
		}
	}
	
	void OnTriggerStay(Collider other) {
		if (other.tag == "Player") {
			if(Input.GetKeyDown(KeyCode.K) || Input.GetKeyDown(KeyCode.Keypad1)){
            PlayerHealth.boughtweapon = 3;
			other.SendMessage ("setWeapon", 3, SendMessageOptions.DontRequireReceiver);
			Debug.Log("Nostit kirveen");
			Destroy(this.gameObject);
			}
		}
	}
}
