/*
 * Menu gear that turns about z at 9 degrees a second, or 50 while hovered. A click speeds it to
 * 120 for one second and then quits the application.
 */
using UnityEngine;

public class ratas2 : MonoBehaviour {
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
		// timer is set to exactly 0 once the click countdown runs out, which lets the quit fire on
		// the following frame.
		if(timer == 0 && changescene)
        {
			Application.Quit();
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
