using UnityEngine;

public class OutSideTrigger : MonoBehaviour {

	// Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Touching this trigger as the player loads the outdoor scene.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Application.LoadLevel("Alphascene2");
        }
    }

}
