/*
 * Same spin-and-click behaviour as exitToMainMenu, but after the countdown it destroys its parent
 * object instead of loading a scene.
 */
using UnityEngine;

public class resume : MonoBehaviour {
	
	private float x;
	private float kerroin;
	void Start () {
		kerroin = 9;
		
	}
	
	// Update is called once per frame
	
	
	private float timer = 0;
		private bool mouseover = false;
		private bool changescene = false;
	void Update () {
		x = x - (0.1f* kerroin) ;
		transform.eulerAngles = new Vector3(0, 0, x);
		if (timer >0) {
			kerroin = 120;
			timer-=0.1f;
			
		}
		else if (timer <= 0){
			if (mouseover) {
				kerroin = 50;	
			}
			else {
				kerroin = 9;
			}
			timer = 0;
		}
		// timer is set to exactly 0 only by the reset branch, so this runs one frame after the
		// countdown drops to or below zero.
		if (timer == 0 && changescene == true){
			PlayerHealth.menussa = false;
			Time.timeScale = 1f;
			
			Destroy(transform.parent.gameObject);
			
		}
		
	}
	void OnMouseExit(){
		mouseover = false;
	}
	void OnMouseOver(){
		mouseover = true;
	}
	void OnMouseDown(){
		timer = 1;
		changescene = true;
	}
}
