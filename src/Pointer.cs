/*
 * Blinks a marker, hidden from 0.5 to 1 s and from 1.5 to 2 s, then destroys it after 3 seconds.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {
	private float timer;
	void Start () {
	transform.eulerAngles = new Vector3 (0, 90, 0);
	}
	
	void Update () {
	timer += Time.deltaTime;
	if(timer > 0.5f)	renderer.enabled = false;
	if(timer > 1) renderer.enabled = true;
	if(timer > 1.5f) renderer.enabled = false;
	if(timer > 2) renderer.enabled = true;
	if(timer > 3) Destroy (gameObject);
	}
}
