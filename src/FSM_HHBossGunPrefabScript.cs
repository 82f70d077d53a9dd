/*
 * Flies a bullet forward at 15 units a second after Start rolls it 90 degrees about its own
 * forward axis, which keeps its heading, and lifts it 1 unit. It is destroyed beyond 20 units from
 * the object named Player. It sends 0.3 damage, unscaled by time, on each physics step it overlaps
 * a Player-tagged collider.
 */
using UnityEngine;

public class FSM_HHBossGunPrefabScript : MonoBehaviour {
	public float luodinNopeus;
	public GameObject Vihu;
    public Transform Vihu2;
	private float damage2 = 0.3f;

    GameObject storedData;

	// Use this for initialization
	void Start () {
        Vihu = GameObject.Find("Player");
        Vihu2 = GameObject.Find("Player").transform;
        storedData = GameObject.Find("gui_kehys");
	
		luodinNopeus = 15.0f;
		transform.Rotate(0, 0, 90); //Kääntää rotaation
		transform.position = transform.position + new Vector3(0,1,0); //Korjaa käännön aiheuttaman poistumisen spawnipisteestä
	   		
	}

	void Update () {
		if(Vector3.Distance(transform.position, Vihu2.position) > 20)
		{Destroy(gameObject);}
	   	transform.Translate(Vector3.forward * Time.deltaTime * luodinNopeus);	//ampuu luodin eteenpäin kohti pelihahmoa 
   }

   void OnTriggerStay(Collider otherObject){
        
   if(otherObject.tag == "Player"){
   Debug.Log("Paul osuu pelaajaa!");
   
   storedData.SendMessage("ApplyDamage", damage2, SendMessageOptions.DontRequireReceiver);
   }//if

}//trigger



}
