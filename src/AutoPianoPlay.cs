using UnityEngine;

public class AutoPianoPlay : MonoBehaviour {
	
	public AudioClip piano;
	private int luettuFrame = -1;
	
	/// <summary>
	/// Starts playing on load; J while standing in the trigger toggles it.
	/// </summary>
	void Start () {
		audio.clip = piano;
		audio.Play();
	}
	
	void OnTriggerStay(Collider other) {
		// J is read once a frame, however many physics steps call this.
		if (other.tag == "Player" && luettuFrame != Time.frameCount) {
			luettuFrame = Time.frameCount;
			if(Input.GetKeyDown(KeyCode.J) && !audio.isPlaying){
				audio.Play();
			}
			else if(Input.GetKeyDown(KeyCode.J) && audio.isPlaying){
				audio.Stop();
			}
		}
	}
}
