/*
 * A dropped coin hops in a random arc, then homes in on the player within 5 units while spinning;
 * on contact it plays its sound once, grows, and when the sound ends it destroys itself and sends
 * coinValue to gui_kehys.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	private float cTime, time;
	private Vector3 startPos;
    private Vector3 endPos;
	float trajectoryHeight;
	float randx, randz;
	public AudioClip coin;
    private bool played;
    private float x, y, z;
    private int coinValue;
  
    private float dist;
	
	private Transform playeri;
    private int rotateX;
    private int randspeed;
    private float rtime;
	
	// Use this for initialization
	void Start () {
		cTime = 0;
		playeri = GameObject.FindWithTag("Player").transform;
		trajectoryHeight = Random.Range (0, 2f);
		randx = Random.Range (-2, 2f);
		randz = Random.Range (-2, 2f);
		coinValue = 1;
		transform.position += new Vector3(0, 0.1f, 0);
        rotateX = Random.Range(-3, 3);
        randspeed = Random.Range(5, 10);
	}
	
	// Update is called once per frame
	void Update () {
        dist = Vector3.Distance (playeri.position, transform.position);
        // Within 0.3 units, the first silent frame starts the clip and sets played; the next
        // silent frame, once the clip has ended, collects the coin.
        if (dist < 0.3f)
        {
            
            if (!audio.isPlaying && played)
            {
                audio.Stop();
                Destroy(this.gameObject);
                GameObject.Find("gui_kehys").SendMessage("coin", coinValue, SendMessageOptions.DontRequireReceiver);
            }
            else if (!audio.isPlaying)
            {
                played = true;

                audio.clip = coin;
                audio.loop = false;
                audio.Play();
            }
            x += Time.deltaTime * 0.5f;
            y += Time.deltaTime * 0.5f;
            z += Time.deltaTime * 0.5f;
            transform.localScale = new Vector3(x, y, z);
        }
		if(cTime < 2){
			if(cTime == 0){
                startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                endPos = new Vector3(transform.position.x + randx, transform.position.y, transform.position.z + randz);
			}
			// At twice real time, Lerp and Clamp01 reach the end of the arc at cTime 1, about 0.5
			// s, and both hold there until cTime reaches 2, about 1 s.
			cTime += Time.deltaTime * 2;
			
			Vector3 currentPos = Vector3.Lerp(startPos, endPos, cTime);
			currentPos.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);
			
			transform.position = currentPos;
		}
		else{
            if (dist < 5)
            {
                // time keeps growing in range, so each step speeds up: after 0.5 s a frame may
                // move 0.5 units.
                time += Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, playeri.position, time);
            }
		}
        rtime += Time.deltaTime;
        // rotateX is an int from -3 to 2, so a coin that rolled 0 does not spin.
        transform.Rotate(new Vector3(0, rotateX, 0) * randspeed);
	}
	void OnTriggerStay(Collider otherObject){
        if (otherObject.gameObject.name == "Player")
        {
            Debug.Log("Expaa tulee");
        }
    }
}
