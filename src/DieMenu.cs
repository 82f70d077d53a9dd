/*
 * Only sets the object's rotation to zero when it starts.
 */
using UnityEngine;

public class DieMenu : MonoBehaviour {
	
	void Start () {
        
		transform.eulerAngles = new Vector3 (0, 0, 0);
	}
	
	void Update () {
        
	}
}
