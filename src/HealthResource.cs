/*
 * A health pickup that slides toward the player within 7 units; on touching the Player it sends 25
 * health to gui_kehys and destroys itself.
 */
using UnityEngine;

public class HealthResource : MonoBehaviour {
	float x;
    float dist;
	float time;
    private Transform playeri;
	
	void Start () {
		playeri = GameObject.FindWithTag("Player").transform;
	}
	
	void Update () {
        dist = Vector3.Distance (playeri.position, transform.position);
        if(dist < 7){
        // The step grows by 0.005 per frame, so after 100 frames in range the pickup moves 0.5
        // units a frame.
        time += 0.005f;
        transform.position = Vector3.MoveTowards(transform.position, playeri.position, time);
        }
        else{
        // Leaving range resets the speed, so the next approach starts slow.
        time = 0;
        }
        
	}
	void OnTriggerEnter(Collider otherObject){
		if(otherObject.gameObject.name == "Player"){
			GameObject.Find("gui_kehys").SendMessage("healthcollectible", 25.0f, SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}
	}
}
