/*
 * Spawns one boss when an object named Player enters the trigger, along with two helper objects, a
 * boss GUI prefab and a music change, then destroys the trigger 0.7 seconds later. OnTriggerEnter
 * only raises the Spawnaa flag, and Update does the instantiating on a later frame at the first
 * entry of vihujenPaikat.
 */
using UnityEngine;

public class BossTriggerScript : MonoBehaviour {
	
	public Transform FSM_HHBossPrefab;
	public Transform[] vihujenPaikat;
	
	private Transform tamaSpawni;
	private Vector3 sijainti;
	private Vector3 position2;
	private Quaternion rotation2;
	private bool Spawnaa;
	public int vihujenlkm;
	private float spawniTimer;
	private float viiveAika;
	public float spawniLaskuri;
	public float spawniTuhoTimer;
	public bool tuhoaSpawni;
	public GameObject Disabler;
	public GameObject Takaeste;
	public GameObject gui_bossprefab;
	
	void Start () {
		spawniTimer = 0.0f;
		viiveAika = 0.05f;
		spawniLaskuri = 0;
		spawniTuhoTimer = 0.7f;
		// Only the first spawn point is used, so vihujenPaikat needs at least one entry before
		// Start runs.
		tamaSpawni = vihujenPaikat[0];
		position2 = tamaSpawni.position;
		rotation2 = tamaSpawni.rotation;
		
	}
	
	void Update () {
		if(Spawnaa){
			Instantiate(FSM_HHBossPrefab, position2, rotation2);
			spawniTimer = 0.0f;
			
			spawniLaskuri++;
			// The counter ends spawning after a single boss.
			if(spawniLaskuri == 1f){Spawnaa = false;}
		}
		if(tuhoaSpawni)
		{
			
			spawniTuhoTimer -= Time.deltaTime;
			if (spawniTuhoTimer <= 0.0f)
			{
				spawniTuhoTimer = 0.0f;
				Destroy(gameObject);
			}
			
			
		}
	}
	
	void OnTriggerEnter(Collider otherObject) {
		if (otherObject.gameObject.name == "Player") {
			
			Instantiate(Takaeste, GameObject.FindWithTag ("Player").transform.position-new Vector3(1,0,0), transform.rotation);
			
			Instantiate(Disabler, transform.position+new Vector3(13,0,1), Quaternion.identity);
			

			
				for(int a = 0; a < vihujenlkm; a++)
				{
					Spawn();
				}
				tuhoaSpawni = true;
			
			Instantiate(gui_bossprefab, new Vector3 (0, 118, 29), new Quaternion(0,180,0,0));
			
			Music.music = 3;
		}
	}
	
	void Spawn() {
		if(!Spawnaa){
			Spawnaa = true;
		}
	}
}
