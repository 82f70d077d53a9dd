/*
 * Holds the shop state tiskilla: 0 at first, 1 while heading to or at the counter, 2 while heading
 * back. Every change also resets KauppaKamera.timer so the camera's Lerp restarts from the
 * beginning. A change is accepted only while the camera reports canMove.
 */
using UnityEngine;

public class KauppaTrigger : MonoBehaviour {

    public static int tiskilla;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // J pressed anywhere while at the counter starts the return.
        if (Input.GetKeyDown(KeyCode.J)){
            if (KauppaKamera.tiskissa == true)
            {
                tiskilla = 2;
                KauppaKamera.timer = 0.0f;
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (KauppaKamera.canMove == true)
            {
                // Entering the trigger starts the move to the counter unless one is already under
                // way or done.
                if (tiskilla == 2 || tiskilla == 0)
                {
                    tiskilla = 1;
                    KauppaKamera.timer = 0.0f;
                }
            }
        }
        
    }

    void OnTriggerStay(Collider other)
    {
        Debug.Log("Osuu");
        // While the player stands in the trigger, J flips the direction between 1 and 2.
        if (Input.GetKeyDown(KeyCode.J) == true)
        {
            if (other.tag == "Player")
            {
                if (KauppaKamera.canMove == true)
                {
                    if (tiskilla == 1)
                    {
                        tiskilla = 2;
                        KauppaKamera.timer = 0.0f;
                    }
                    else if (tiskilla == 2)
                    {
                        tiskilla = 1;
                        KauppaKamera.timer = 0.0f; ;
                    };
                }

            }
        }
    }
}
