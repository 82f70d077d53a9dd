using UnityEngine;

public class AutoPianoPlay : MonoBehaviour {
	
	public AudioClip piano;
	
	/// <summary>
	/// Starts playing on load; J while standing in the trigger toggles it.
	/// </summary>
	void Start () {
		audio.clip = piano;
		audio.Play();
	}
	
	void OnTriggerStay(Collider other) {
		if (other.tag == "Player") {
			if(Input.GetKeyDown(KeyCode.J) && !audio.isPlaying){
				audio.Play();
			}
			else if(Input.GetKeyDown(KeyCode.J) && audio.isPlaying){
				audio.Stop();
			}
		}
	}
}
