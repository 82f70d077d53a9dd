using UnityEngine;

public class FSM_NTPaulGunPrefabScript : MonoBehaviour {
	
	public float luodinNopeus; // Paulin luodin nopeus
	
	public GameObject Vihu;
	public Transform Vihu2; // pelaajan transform
	
	
	private GameObject storedData;
	
	
	private float damage2 = 0.5f; // Paulin luodin vahinko
	
	/// <summary>
	/// Spawned by the enemy at its own position and rotation; it finds the player by name, not by
	/// tag.
	/// </summary>
	void Start () 
	{
		Vihu = GameObject.Find("Player"); // etsitään pelaaja missä se onkaan
		Vihu2 = GameObject.Find("Player").transform; // etsitään pelaaja missä se onkaan
		storedData = GameObject.Find("gui_kehys"); // Playerin tietoja
		
		luodinNopeus = 15; // Paulin luodin nopeus
		
		transform.Rotate(0,0,90); // rotaatio paulin luodille
		// Raised 1.5 units so the bullet starts around chest height instead of at the feet.
		transform.position = transform.position + new Vector3(0, 1.5f, 0); // paikoilleen
	}
	
	void Update()
	{
		// Checked before moving, so a bullet that spawns more than 15 units from the player is
		// removed on its first frame.
		if (Vector3.Distance(transform.position, Vihu2.position) > 15.0f) { // luoti poistuu jos etäisyys playerista on liian suuri
			Destroy (gameObject);
		}
		
		transform.Translate(Vector3.forward * Time.deltaTime * luodinNopeus); // luodin liikeen laskenta
	}
	
	
	// Vahingon laskenta
	
	void OnTriggerStay(Collider otherObject){
		
		// Damages on every frame of contact and is not destroyed on hit, so longer overlap does
		// more damage.
		if(otherObject.tag == "Player"){
			Debug.Log ("Paul osuu pelaajaa!");
			storedData.gameObject.SendMessage("ApplyDamage", damage2, SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
}
