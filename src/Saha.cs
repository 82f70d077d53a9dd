/*
 * Keeps a held saw on dmgCollider at a fixed offset, turned 90 degrees in y, and drives its
 * animations from keys: holding J plays sahaa, N destroys the saw, W, A, S or D play move, and
 * idle runs when none of sahaa, sahaamove or move is playing.
 */
using UnityEngine;

public class Saha : MonoBehaviour {
	
	float x,y,z;
	Transform target;
	private GameObject Animaatio;
	
	void Start () {
		target = GameObject.Find ("dmgCollider").transform;
		transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = target.position + new Vector3 (-0.71f, -1.71f, 0f);
		
		x = target.eulerAngles.x;
		y = target.eulerAngles.y + 90;
		z = target.eulerAngles.z;
		transform.rotation = Quaternion.Euler(x, y, z);
		
		
		if(Input.GetKeyDown(KeyCode.J)){
			this.animation.Play("sahaa");
		}
		if(Input.GetKeyUp(KeyCode.J)){
			this.animation.Stop();
		}
		
		if (Input.GetKeyDown (KeyCode.N)){
			Destroy(this.gameObject);
		}
		
		// The idle check comes before the movement keys, so a move started below replaces idle
		// that frame.
		if(!this.animation["sahaa"].enabled && !this.animation["sahaamove"].enabled && !this.animation["move"].enabled){
			this.animation.Play("idle");
		}
		
		if(Input.GetKey(KeyCode.W)){
			this.animation.Play("move");
		}
		else if(Input.GetKey(KeyCode.A)){
			this.animation.Play("move");
		}
		else if(Input.GetKey(KeyCode.S)){
			this.animation.Play("move");
		}
		else if(Input.GetKey(KeyCode.D)){
			this.animation.Play("move");
		}
		else{
			this.animation.Stop("move");
		}
	}
}
