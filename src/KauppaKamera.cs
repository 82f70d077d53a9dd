/*
 * Moves the shop camera between the room view and the counter view, following
 * KauppaTrigger.tiskilla: 1 heads to the counter and 2 heads back. KauppaTrigger resets the shared
 * static timer for each move. Every frame the camera also publishes canMove and tiskissa from
 * where it stands, hides the player while at the counter and shows the Nuoli arrow there.
 */
using UnityEngine;

public class KauppaKamera : MonoBehaviour {

    Vector3 mainPos;
    Vector3 tiskiPos;

    Vector3 mainRotate;
    Vector3 tiskiRotate;

    bool counterBool;
    public GameObject playeri;
    public GameObject playerimesh;
    public GameObject playerimodel;

    public static bool canMove = new bool();
    public static bool tiskissa = new bool();
    
    public static float timer;

    private GameObject nuoli;

	// Use this for initialization
	void Start () {

        mainPos = new Vector3(16.5f, 8, -18f);
        transform.position = mainPos;
        mainRotate = new Vector3(15, 0, 0);
        transform.eulerAngles = mainRotate;

        tiskiPos = new Vector3(15, 4.5f , 1);
        tiskiRotate = new Vector3(15, 270, 0);

        playeri = GameObject.FindWithTag("Player");
        nuoli = GameObject.Find("Nuoli");
	}
	
	// Update is called once per frame
	void Update () {
	
        if (KauppaTrigger.tiskilla == 1)
        {
            timer = timer + Time.deltaTime;
            // The timer grows by one per second, so a move takes about 1 s. Lerp clamps at the end
            // point, which the exact position comparisons below rely on.
            transform.position = Vector3.Lerp(mainPos, tiskiPos, timer);
            // A yaw of -90 here matches the 270 stored in tiskiRotate.
            transform.eulerAngles = new Vector3(15, Mathf.Lerp(0, -90, timer), 0);
             
        }
        else if (KauppaTrigger.tiskilla == 2)
        {
            timer = timer + Time.deltaTime;
            transform.position = Vector3.Lerp(tiskiPos, mainPos, timer);
            transform.eulerAngles = new Vector3(15, Mathf.Lerp(-90, 0, timer), 0);
        }

        // At the counter the player is hidden, and tiskissa tells KauppaTrigger and Nuoli that
        // shopping input is active.
        if (transform.position == tiskiPos)
        {
            playeri.SetActiveRecursively(false);
            canMove = true;
            tiskissa = true;
            nuoli.SetActiveRecursively(true);
        }
        else if (transform.position == mainPos)
        {
            canMove = true;
            tiskissa = false;
            nuoli.SetActiveRecursively(false);
        }
        else
        {
            // Mid-move, canMove is false, so KauppaTrigger ignores new requests until the camera
            // arrives.
            canMove = false;
            playeri.SetActiveRecursively(true);
            tiskissa = false;
            nuoli.SetActiveRecursively(false);
        }
	}
}
