/*
 * Moves the camera after the target along x only: a point eased by SmoothDamp toward the target
 * plus (0, 7.5, -14) supplies x, and the camera Lerps toward that x at fixed height 5.5 and depth
 * -10. While the static stay flag is set, the camera heads for the x of the Disabler-tagged object
 * instead; dontMove and Continue change that flag.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
	
	public Transform target;
	public float smooth = 0.1f;
	public static int suunta;
	private bool kulma = true;
	public float smoothTime = 0.1f;
	private Vector3 currentTarget;
	private Vector3 triggerTarget;
	private Vector3 followVel;
	public static bool stay;
	private float disablerX, disablerY, disablerZ;
	// Use this for initialization
	
	void Start ()
	{
		followVel = Vector3.zero;
		currentTarget = target.position;
	}
	
	void Update ()
	{
		
		if(target == null) return;

        currentTarget = Vector3.SmoothDamp(currentTarget, target.position + new Vector3(0f, 7.5f, -14f), ref followVel, smoothTime);
		
		float dist = Vector3.Distance(target.position + new Vector3(0f, 7.5f, -14f), transform.position);
	
		float x = currentTarget.x;
		float y = currentTarget.y;
		float z = currentTarget.z;
		float kameraX = transform.position.x, kameraY = transform.position.y, kameraZ = transform.position.z;
		float playX = target.transform.position.x, playY = target.transform.position.y, playZ = target.transform.position.z;
		// Holds the camera at x = 2 once both it and the player are at or left of that bound.
		if(playX <= 2 && kameraX <= 2){
			x = 2;
		}
		if(playZ <= 1.3 && kameraZ <= -12.8){z = -12.8f;}
		if(stay){
		disablerX = GameObject.FindWithTag("Disabler").transform.position.x;
		transform.position = Vector3.Lerp (transform.position, new Vector3(disablerX, 5.5f, -10), Time.deltaTime * smooth);
		}
		else{transform.position = Vector3.Lerp (transform.position, new Vector3(x, 5.5f, -10), Time.deltaTime * smooth);}
	}
    /// <summary>
    /// Called through SendMessage: 1 holds the camera, 2 releases it, and other values change
    /// nothing.
    /// </summary>
    void dontMove(int s){
        if (s == 1) stay = true;
        else if (s == 2) stay = false;
    }
}
