/*
 * Draws an 80 by 20 Level 1 button that loads scene 1.
 */
using UnityEngine;

public class GUITest : MonoBehaviour {
	
	int width = Screen.width / 100 * 50;
	int height = Screen.height / 100 * 50;
	
	void OnGUI() {
		if (GUI.Button(new Rect(width, height, 80, 20), "Level 1")) 
		Application.LoadLevel(1);
	}
}
