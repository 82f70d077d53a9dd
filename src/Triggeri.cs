/*
 * Spawns a sequence of enemies when an object named Player enters the trigger, one at each spawn
 * point in vihujenPaikat. Each point's pair of flags chooses between the Bill and Paul prefabs.
 * OnTriggerEnter places two helper objects, raises the Spawnaa flag and schedules
 * self-destruction. Update then walks the spawn points in order, using spawniLaskuri both as the
 * index of the current point and as the number spawned so far. The trigger is destroyed 0.7
 * seconds after entry, so spawning has to finish within that time.
 */
using UnityEngine;

public class Triggeri : MonoBehaviour {
	
	public Transform FSM_NTPaulPrefab;
	public Transform FSM_BillPrefab;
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
	public bool valitse_PaulSP1;
	public bool valitse_BillSP1;
	public bool valitse_PaulSP2;
	public bool valitse_BillSP2;
	public bool valitse_PaulSP3;
	public bool valitse_BillSP3;
	public bool valitse_PaulSP4;
	public bool valitse_BillSP4;
	public bool valitse_PaulSP5;
	public bool valitse_BillSP5;
	public bool valitse_PaulSP6;
	public bool valitse_BillSP6;
	
	public bool tuhoaSpawni;
	public GameObject Disabler;
	public GameObject Takaeste;
	
	void Start () {
		spawniTimer = 0.0f;
		viiveAika = 0.05f;
		spawniLaskuri = 0;
		spawniTuhoTimer = 0.7f;
	}
	
	void Update () {
		// Selects the point for the current counter each frame, and a counter above 5 keeps the
		// last selection.
		if(spawniLaskuri == 0){
			tamaSpawni = vihujenPaikat[0];
			position2 = tamaSpawni.position;
			rotation2 = tamaSpawni.rotation;
		}
		if(spawniLaskuri == 1){
			tamaSpawni = vihujenPaikat[1];
			position2 = tamaSpawni.position;
			rotation2 = tamaSpawni.rotation;
		}
		if(spawniLaskuri == 2){
			tamaSpawni = vihujenPaikat[2];
			position2 = tamaSpawni.position;
			rotation2 = tamaSpawni.rotation;
		}
		if(spawniLaskuri == 3){
			tamaSpawni = vihujenPaikat[3];
			position2 = tamaSpawni.position;
			rotation2 = tamaSpawni.rotation;
		}
		if(spawniLaskuri == 4){
			tamaSpawni = vihujenPaikat[4];
			position2 = tamaSpawni.position;
			rotation2 = tamaSpawni.rotation;
		}
		if(spawniLaskuri == 5){
			tamaSpawni = vihujenPaikat[5];
			position2 = tamaSpawni.position;
			rotation2 = tamaSpawni.rotation;
		}
		
		if(Spawnaa)
		{
			// Only the block whose index equals the counter runs, and Unity's implicit bool skips
			// a missing or destroyed point. When both flags are set, Bill wins.
			if(vihujenPaikat[0] && spawniLaskuri == 0f)
			{
				// Spawns are spaced by viiveAika, 0.05 s, because the timer resets on each spawn.
				spawniTimer += Time.deltaTime;
				if(valitse_BillSP1){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_BillPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
				else if (valitse_PaulSP1){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_NTPaulPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
			}
			if(vihujenPaikat[1] && spawniLaskuri == 1f)
			{
				spawniTimer += Time.deltaTime;
				if(valitse_BillSP2){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_BillPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
				else if (valitse_PaulSP2){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_NTPaulPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
			}
			if(vihujenPaikat[2] && spawniLaskuri == 2f)
			{
				spawniTimer += Time.deltaTime;
				if(valitse_BillSP3){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_BillPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
				else if (valitse_PaulSP3){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_NTPaulPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
			}
			if(vihujenPaikat[3] && spawniLaskuri == 3f)
			{
				spawniTimer += Time.deltaTime;
				if(valitse_BillSP4){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_BillPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
				else if (valitse_PaulSP4){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_NTPaulPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
			}
			if(vihujenPaikat[4] && spawniLaskuri == 4f)
			{
				spawniTimer += Time.deltaTime;
				if(valitse_BillSP5){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_BillPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
				else if (valitse_PaulSP5){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_NTPaulPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
			}
			if(vihujenPaikat[5] && spawniLaskuri == 5f)
			{
				spawniTimer += Time.deltaTime;
				if(valitse_BillSP6){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_BillPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
				else if (valitse_PaulSP6){
					if(spawniTimer > viiveAika){
						Instantiate(FSM_NTPaulPrefab, position2, rotation2);
						spawniTimer = 0.0f;
						
						spawniLaskuri++;
					}
				}
			}
			
			// Spawning stops once the counter passes vihujenlkm, which OnTriggerEnter has already
			// lowered by one. With 3 set in the inspector it becomes 2, so spawning ends when the
			// counter reaches 3, after three enemies.
			if(spawniLaskuri > vihujenlkm){Spawnaa = false;}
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
			
			// Takaeste appears one unit along -x from the player, and Disabler appears 13 units
			// along +x and 1 along +z from the trigger.
			Instantiate(Takaeste, GameObject.FindWithTag ("Player").transform.position-new Vector3(1,0,0), transform.rotation);
			
			Instantiate(Disabler, transform.position+new Vector3(13,0,1), Quaternion.identity);
			
			
			vihujenlkm--;
			
			// Spawn only sets a flag, so the loop has the same effect as a single call. If the
			// count is 0 or below after the decrement, the loop never runs and no enemy spawns.
			for(int a = 0; a < vihujenlkm; a++)
			{
				Spawn();
			}
			
			tuhoaSpawni = true;
		}
	}
	
	void Spawn() {
		if(!Spawnaa){
			Spawnaa = true;
		}
	}
	
}
