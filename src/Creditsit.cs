/*
 * Scrolls the credits back along z, returns to StartMenu on any key, and after 25 seconds shows a
 * prompt.
 */
using UnityEngine;

public class Creditsit : MonoBehaviour {
	
	public float timer;
	public GUIText myGUItext;
	
	void Start () {
		timer = 25.0f;
	}
	
	void Update () {
		
		timer -= Time.deltaTime;
		// Moves 1/70 unit per frame, so scrolling speed follows frame rate.
		transform.Translate(-Vector3.forward/70);
		
		// If any key is pressed, load the next level...
		if (Input.anyKey)
    	Application.LoadLevel("StartMenu");
		
		
		if(timer <= 0)
		{
		timer = 0.0f;
		
		myGUItext.text = "Press any key to continue!";
		myGUItext.gameObject.active = true;
		
		}
	}
}
