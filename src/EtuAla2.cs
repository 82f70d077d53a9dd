/*
 * Leapfrogs a background panel: once the target is over 30 units ahead of it or behind it, the
 * panel jumps 60 units that way and loads the even-numbered tausta texture i.
 */
using UnityEngine;

public class EtuAla2 : MonoBehaviour {
	public Transform target;
	
	
	float x, y, z, distance;
	float smooth = 5.0f;
	int i = 2;
	
	void Start(){
		renderer.material.mainTexture = Resources.Load("tausta2") as Texture2D;
	}
	
	void Update () {
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		
		distance = target.position.x - x;
		if(distance > 30){
			i += 2;
			transform.position = new Vector3(x + 60, y, z);
			renderer.material.mainTexture = Resources.Load("tausta" + i) as Texture2D;
		}
		// Example: panel at x 0 and target at -31 gives a distance of -31, so the panel moves to
		// -60 and i drops from 2 to 0.
		if(distance < -30){
			i -= 2;
			transform.position = new Vector3(x - 60, y, z);
			renderer.material.mainTexture = Resources.Load("tausta" + i) as Texture2D;
		}
	}
}
