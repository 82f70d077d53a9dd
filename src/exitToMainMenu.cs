/*
 * Spins the object about its z axis each frame, faster while hovered; a click spins it fastest for
 * about ten frames, then restores time scale, clears PlayerHealth.menussa and loads StartMenu.
 */
using UnityEngine;

public class exitToMainMenu : MonoBehaviour {
	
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
		// kerroin is degrees per frame over ten: 9 gives 0.9, 50 gives 5, 120 gives 12.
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
		if (timer == 0 && changescene == true){
			PlayerHealth.menussa = false;
			Time.timeScale = 1f;
			Application.LoadLevel("StartMenu");
			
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
