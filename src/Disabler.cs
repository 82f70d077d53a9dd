/*
 * Locks an arena: when the Player enters, objects tagged Takaeste are removed, the camera is held
 * and the Este object is shown. Once no Enemy or Boss objects remain and a second has passed, it
 * releases the camera, spawns a Pointer, and destroys itself and any Takaeste objects.
 */
using UnityEngine;

public class Disabler : MonoBehaviour {
    private float dist;
	private GameObject Este;
	public GameObject Pointer;
	private GameObject kamera;
	private int enemies;
    private float loltimer;

	void Start () {
		kamera = GameObject.FindWithTag("MainCamera");
		Este = GameObject.FindWithTag("Este");
		Este.SetActiveRecursively(false);
	}
	
	void Update () {
		enemies = GameObject.FindGameObjectsWithTag("Enemy").Length + GameObject.FindGameObjectsWithTag("Boss").Length;
        loltimer += Time.deltaTime;
		// Before loltimer passes one second, a zero enemy count is ignored.
		if(loltimer > 1 && enemies == 0){
		kamera.SendMessage("dontMove", 2, SendMessageOptions.DontRequireReceiver);
        Instantiate(Pointer, new Vector3(13 , 127, 10), transform.rotation);
			Destroy (gameObject);
		foreach (GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag ("Takaeste")) {
			Destroy (EnemyDestroy.gameObject);
			}
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			foreach (GameObject EnemyDestroy in GameObject.FindGameObjectsWithTag ("Takaeste")) {
				Destroy (EnemyDestroy.gameObject);
			}
			GameObject.FindWithTag("MainCamera").SendMessage("dontMove", 1, SendMessageOptions.DontRequireReceiver);
			Este.SetActiveRecursively(true);
		}
	}
}
