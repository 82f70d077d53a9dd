/*
 * When an object tagged Boss enters this trigger, switches the shared boss state to Dakka through
 * vaihdaTila(ammu), ammu being 1.
 */
using UnityEngine;

public class Seina : MonoBehaviour {
	public GameObject enemy;
	
	int tiluta;
	int ammu;
	
	void Start()
	{
		enemy = GameObject.FindWithTag("Boss");
		tiluta = 2;
		ammu =1;
	}
	
    void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag=="Boss"){
			Debug.Log("Osuu bossin triggeriin!");
			FSM_HHBoss.vaihdaTila(ammu);
			
		}
        
    }
    
}
