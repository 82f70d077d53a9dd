/*
 * Slides this object along its local negative x axis at 6 units per second.
 */
using UnityEngine;

public class Juna : MonoBehaviour {

	void Start () {
	
	}

    void Update() {
        transform.Translate(-Vector3.right * 6f * Time.deltaTime);


    }
}
