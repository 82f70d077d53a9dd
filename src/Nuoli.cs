/*
 * Spinning arrow in the shop that works only while the camera is at the counter. A and D slide it
 * between two slots at z 0.5 and z 2, and K buys the item at the current slot. The z 0.5 slot
 * costs 20 coins and sends setBoughtWeapon 2 to gui_kehys; the z 2 slot costs 10 coins and adds 30
 * to PlayerHealth.hitPoints. Both purchases play the till sound.
 */
using UnityEngine;

public class Nuoli : MonoBehaviour {

    private float cTime = 0f;
    private bool toleft;
    private bool toright;

    public AudioClip kassakone;

	// Use this for initialization
    void Start()
    {
        transform.position = new Vector3(11, 4, 2);
    }
	
	// Update is called once per frame
	void Update () {

        // Turns 1 degree per frame, so the spin speed follows the frame rate.
        transform.Rotate(0, 1, 0);
	    if (KauppaKamera.tiskissa == true)
	    {
            if (Input.GetKeyDown(KeyCode.A))
            {
                toleft = true;
                toright = false;
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                toright = true;
                toleft = false;
            }

            if (toleft == true)
            {
                cTime += Time.deltaTime;
                // Lerps from the current position with a growing t, so the arrow eases in and
                // lands exactly on the slot once cTime reaches 1, which ends the move.
                transform.position = Vector3.Lerp(transform.position, new Vector3(11, 4, 0.5f), cTime);
                if (transform.position == new Vector3(11, 4, 0.5f))
                {
                    toleft = false;
                    cTime = 0f;
                }
            }
            else if (toright == true)
            {
                cTime += Time.deltaTime;
                transform.position = Vector3.Lerp(transform.position, new Vector3(11, 4, 2f), cTime);
                if (transform.position == new Vector3(11, 4, 2f))
                {
                    toright = false;
                    cTime = 0f;
                }
            }

            // Buying works only when the arrow sits exactly on a slot; a K press mid-slide is
            // ignored.
            if (transform.position == new Vector3(11, 4, 0.5f))
            {
                if (Input.GetKeyDown(KeyCode.K) && PlayerHealth.Coins >= 20)
                {
                    GameObject.Find("gui_kehys").SendMessage("setBoughtWeapon", 2, SendMessageOptions.DontRequireReceiver);
                    PlayerHealth.Coins = PlayerHealth.Coins - 20;
                    audio.clip = kassakone;
                    audio.Play();
                }
            }
            else if (transform.position == new Vector3(11, 4, 2f))
            {
                if (Input.GetKeyDown(KeyCode.K) && PlayerHealth.Coins >= 10)
                {
                    // Hit points are added here without any upper limit.
                    PlayerHealth.hitPoints = PlayerHealth.hitPoints + 30f;
                    PlayerHealth.Coins = PlayerHealth.Coins - 10;
                    audio.clip = kassakone;
                    audio.Play();
                }
            }
	    }
	}
}
