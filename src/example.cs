/*
 * Draws an empty 400 by 165 box near the bottom center of the screen using the given style.
 */
using UnityEngine;

public class example : MonoBehaviour {
	
	public GUIStyle style;
	int width = Screen.width / 100 * 45;
	int height = Screen.height / 100 * 93;
	
	void OnGUI() {
        
		GUI.skin.box = style;
		GUI.Box(new Rect(width,height,400,165)," ");
	}
}
