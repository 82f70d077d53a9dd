/*
 * Menu gear that turns about z at 9 degrees a second, or 50 while hovered. A click speeds it to
 * 120 for one second and then loads "kapakka".
 */
using UnityEngine;

public class ratas : MonoBehaviour {
    private float x;
    private float kerroin;
    private float timer;
    private bool mouseover;
    private bool changescene;
	// Use this for initialization
	void Start () {
        kerroin = 9;
        
	}
	
	// Update is called once per frame
	void Update () {
        // x is an accumulated angle; kerroin sets the degrees per second.
        x -= Time.deltaTime * kerroin;
        transform.eulerAngles = new Vector3(0, 0, x); 
         if (timer > 0)
		{
		kerroin = 120;
		timer -= Time.deltaTime;
		}
		else if(timer <= 0)
		{
			if (mouseover)
			{
			kerroin = 50;
			}
			else
			{
			kerroin = 9;
			}
		timer = 0;
		}
		// The else branch sets timer to exactly 0, so after the one-second spin this equality
		// holds and the load fires.
		if(timer == 0 && changescene)
        {
			Application.LoadLevel("kapakka");
		}
 	}
    
    void OnMouseExit() 
	{
		mouseover = false;
	}
	void OnMouseOver() 
	{
		mouseover = true;
	}
	void OnMouseDown()
	{
		timer = 1;
        changescene = true;
		
	}
}
