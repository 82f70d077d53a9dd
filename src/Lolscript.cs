using UnityEngine;

public class Lolscript : MonoBehaviour {

    public Transform target;

	// Use this for initialization
    void Start()
    {
        // Camera keeps a fixed tilt of 30 and a 270 turn relative to the target.
        transform.eulerAngles = target.eulerAngles + new Vector3(30, 270, 0);
    }
	
	// Update is called once per frame
	void Update () {
        // t is Time.deltaTime, so the camera eases toward 80 units above the target rather than
        // snapping to it.
        transform.position = Vector3.Lerp(transform.position ,
            target.position + new Vector3(0, 80,0), Time.deltaTime);
        transform.eulerAngles = target.eulerAngles + new Vector3(30, 270, 0);
	}
}
