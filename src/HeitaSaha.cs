/*
 * A thrown saw: it arcs 4 units high from its spawn point to an offset given by
 * CharacterControls.heittoX and heittoZ, tumbling randomly, then replaces itself with a LojuvaSaha
 * at its landing pose.
 */
using UnityEngine;

public class HeitaSaha : MonoBehaviour {
	
	private float cTime;
	private Vector3 startPos;
    private Vector3 endPos;
	public GameObject LojuvaSaha;
	private float trajectoryHeight = 4;
	
	int suuntaX, suuntaZ;
	int randx, randy, randz;
	int randspeedtimer;
	
	void Start () {
		suuntaX = CharacterControls.heittoX;
		suuntaZ = CharacterControls.heittoZ;
		randx = Random.Range (-3, 3);
		randy = Random.Range (-3, 3);
		randz = Random.Range (-3, 3);
		randspeedtimer = Random.Range (2, 8);
	}
	
	// Update is called once per frame
	void Update () {
		
		// cTime grows at twice real time, so the flight ends after about 0.5 s; the last frame may
		// pass 1, but Lerp and Clamp01 hold at endPos.
		if(cTime < 1){
			if(cTime == 0){
                startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                endPos = new Vector3(transform.position.x + suuntaX, transform.position.y, transform.position.z + suuntaZ);
			}
			cTime += Time.deltaTime * 2;
			
			Vector3 currentPos = Vector3.Lerp(startPos, endPos, cTime);
			currentPos.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);
			
			transform.position = currentPos;
			// Spin per frame scales with cTime, so the tumble speeds up in flight; random
			// components of 0 leave that axis still.
			transform.Rotate(new Vector3(randx, randy, randz)* cTime * randspeedtimer);
		}
		else{
			Instantiate (LojuvaSaha, transform.position, transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
