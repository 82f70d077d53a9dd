using UnityEngine;
using System;

/// <summary>
/// Per-frame state machine for one enemy: taunt, shoot a burst, then walk in and strike; hits stun
/// it, grabs hold it, throws knock it down, and it drops coins on death.
/// </summary>
public class FSM_NTPaul : MonoBehaviour {
	
	//melee partikkeli
	public GameObject hitParticle;
	
	Transform lhand;
	Transform rhand;
	Transform lleg;

	//melee clipit
	public AudioClip hit1;
	public AudioClip hit2;
	public AudioClip hit3;

	public enum Tila {
		Boast, Active, Stun, Downed, Strike, Shoot, move, Thrown, Hold, Rising, Dead
	}

	public Tila _tila;
	
	
	
	
	//VIHOLLISEEN FSM_NTPAUL_SHOOT MUUTTUJAT
	public Transform playeri; // pelaaja
	public Transform enemy; // Paul itse
	public GameObject FSM_NTPaulGunPrefab; // Paulin ampuma luoti
	public GameObject coin; // Poimittava coin
	private GameObject storedData;
	
	
	public AudioClip revolveri; //revolverin laukausaani
	
	public AudioClip hey1; //tässä audiot
	public AudioClip hey2;
	public bool kuolema_aani_toista;
	
	public AudioClip death1;
	public AudioClip death2;

	private float valimatka; // kuinka kaukana Paul on pelaajasta
	private float maksimiEtaisyys; // kuinka lähellä Paul pitää olla ennen lyöntiä

	private bool vihuHuomattuAluksi;
	public float vihun_nopeus; // Paulin liikkumisnopeus
	private float damage; // Paulin aiheuttama vahinko
	public float vihuAmpuuViive; // kuinka tiheästi Paul laukkaa luoteja
	public float burstDelay; // Aikaviive Paulin burst-ammunnassa
    public float lastFireTime; // viimeisimmän laukauksen aika
    public bool vihuAmpuu; // Pauli ampumis bool
	
	public float AnimaatioTimer; // Ampumisanimation kestoajan timer
	public bool AnimaatioPaalla;
	
	public static int PaulLuotiLaskuri;
	
	
	public float aika; // Paulin toiminta sykli
	
	public float klipinaika;
	
	//STUN, DOWNED JA HOLD MUUTTUJAT
	public float vihuSelallaan_timer; // Paulin pudonnut lattialle
	public bool vihuSelallaan_bool; 
	
	
	public float vihuDeadTimer; // Valaa kuolleen vihun viivästystä
	
	
	
	
	public float StunnissaTimer; // Lyönnin aiheuttama viive Paulissa
	
	public float RisingTimeri; // Paulin nousuviive
	public bool vihuNouseeYlos;
	
	public float curHp; // Paulin healthi
	
	private float cTime; // Ajastin heitolle
	
	
	private int knockbackX; // X ja Z arvot Paulin liikkeen suuntaan
	private int knockbackZ;
	
	private Vector3 startPos;
	private Vector3 endPos;
	
	private Vector3 start;
	private Vector3 end;
	
	private bool vihutTormaa; //tormayksen bool
	private int tonaisyKerroinX;
	private int tonaisyKerroinZ;
	
	private float lerpAjastin;
	private float trajectoryHeight = 2.0f; // kulkureitin korkeus lerpin liikkeelle
	
	
	private int heittoX;
	private int heittoZ;
	
	private Transform dmgcollider;
	private bool heittoon;
	
	private bool pitoon;
	
	private bool colliderissa;

    public bool deadEnemy;

	void Start()
	{
		lhand = GameObject.FindWithTag("vasen").transform;
		rhand = GameObject.FindWithTag("oikea").transform;
		lleg = GameObject.FindWithTag("varvas").transform;
		
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["lyonti"].wrapMode = WrapMode.Once;
		animation["kaatuu"].wrapMode = WrapMode.Once;
		animation["ylos"].wrapMode = WrapMode.Once;
		animation["kavely"].wrapMode = WrapMode.Loop;	
		animation["ase_nosto"].wrapMode = WrapMode.Once;
		animation["ase_lasku"].wrapMode = WrapMode.Once;
		animation["ampuminen"].wrapMode = WrapMode.Loop;
		
		lerpAjastin = 0.7f;

		_tila = Tila.Boast;
		
		dmgcollider = GameObject.Find("dmgCollider").transform;
		playeri = GameObject.FindWithTag("Player").transform;
		enemy = GameObject.FindWithTag("Enemy").transform;
		
		storedData = GameObject.Find("gui_kehys").gameObject;

		curHp = 30;
		damage = 3f;
		
		
		vihun_nopeus = 22.0f;
		burstDelay = 2.0f; // Luotien välinen aika
		lastFireTime = 0.0f; // viimeisimmän laukauksen aika
		AnimaatioTimer = 2; // timer luotin osumisen lopettamiseen
		
		PaulLuotiLaskuri = 0; // ammuttujen luotien laskuri
		
		vihuSelallaan_timer = 1.8f; // Paulin Down timer
		vihuDeadTimer = 1.0f; // Paulin Dead timer
		StunnissaTimer = 0.3f; // Lyömisestä johtuva lyhyt viive timer
		RisingTimeri = 0.8f;
		
		maksimiEtaisyys = 2.0f;
		
		transform.rotation = Quaternion.Euler(0, 0, 0); // asettaa paulin rotaation (0,0,0) alkaessaan (fixaus juttuja)
	}

	void Update()
	{

		switch (_tila) {
		case Tila.Boast:
			boast ();
			break;
		case Tila.Active:
			toactive();
			break;
		case Tila.Stun:
			stun();
			break;
		case Tila.Downed:
			downed();
			break;
		case Tila.Strike:
			strike();
			break;
		case Tila.Shoot:
			shoot();
			break;
		case Tila.move:
			tomove();
			break;
		case Tila.Thrown:
			thrown();
			break;
		case Tila.Hold:
			hold ();
			break;
		case Tila.Rising:
			rising();
			break;
		case Tila.Dead:
			dead();
			break;
		default:
			break;
		}


		start = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		end = new Vector3(start.x + tonaisyKerroinX, start.y, start.z + tonaisyKerroinZ);

		// While held, the position is pinned to the grab collider, so the push from touching
		// another enemy is skipped.
		if(_tila != Tila.Hold) // VIHUN JA PELAAJAN TÖRMÄYS, FORCEFIELD
		{
			if(vihutTormaa)
			{
				if(lerpAjastin > 0.0f)
				{
					lerpAjastin -= Time.deltaTime;
				}

				// Lerp factor is only deltaTime*2, so each frame moves a small fraction toward a
				// target that moves with the body; the push lasts up to 0.7 seconds.
				Vector3 position = Vector3.Lerp(start, end, Time.deltaTime * 2.0f);
				transform.position = position;

				if(lerpAjastin <= 0.0f)
				{
					lerpAjastin = 0.0f;
					vihutTormaa = false;
				}
			}
		}

		// Keeps only the yaw, so LookAt and throws can never tilt the body off upright.
		Vector3 rot = transform.rotation.eulerAngles;
		rot = new Vector3(0, rot.y, 0);
		transform.rotation = Quaternion.Euler(rot);

		//VIHUN FYSIIKKA, VIHUN PIDON VIRHEITÄ (pelaaja tapetaan) FIXAAVA JUTTU

		if(pitoon)
		{
			_tila = Tila.Hold;
			vihuSelallaan_bool = false;
		}
		
		if(_tila == Tila.Stun)
		{
			StunnissaTimer -= Time.deltaTime;
		}
		
		// Any state other than Stun refills the stun window, so each new stun lasts the full 0.3
		// seconds.
		if(_tila != Tila.Stun)
		{
			StunnissaTimer = 0.3f;
		}

		// Runs after the state handler, so a hit that empties health this frame turns into Dead
		// before the next handler call.
		if(curHp <= 0.0f)
		{
			_tila = Tila.Dead;
		}
		
		valimatka = Vector3.Distance(playeri.position, transform.position); // laske tämänhetkinen etäisyys pelaajasta

		// Strike starts under 2.0 but only ends past 2.5, so the gap stops flicking between Strike
		// and move when the player stands near the edge.
		if(valimatka < 2.0f && _tila == Tila.move) // viholliselle säde jonka perusteella päätellään onko pelaaja "In Attack Range"
		{
			_tila = Tila.Strike; // vihollinen lyö
		} else if(valimatka > 2.5f && _tila == Tila.Strike)
		{
			_tila = Tila.move; // palataan moveen
		}


		// TÄMÄN SUORITAESSA VIHU ON DOWNED STATENSA
		if(vihuSelallaan_bool){
			vihuSelallaan_timer -= Time.deltaTime;
		}
		
		if(vihuNouseeYlos)
		{
			RisingTimeri -= Time.deltaTime;
		}
		
		if(AnimaatioPaalla){
			AnimaatioTimer -= Time.deltaTime; // timeri luotien välityksen luonnin lopettamiselle
		}
		
		if(_tila == Tila.Dead)
		{
			vihuDeadTimer -= Time.deltaTime;
		}

        // Recomputed every frame from the state, so it never stays set once the state leaves Dead.
        if (_tila == Tila.Dead) deadEnemy = true; else deadEnemy = false;


	}
	
	void boast(){ //alkutanhuus

			animation.Play("idle");
			transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));


			// Int Range excludes the upper bound, so this yields 1 to 3 and case 4 is never
			// reached.
			int hey = UnityEngine.Random.Range (1, 4);
			switch (hey) {
			case 1:
				if(vihuHuomattuAluksi == false)
				{
					vihuHuomattuAluksi = true;
					audio.clip = hey1;
					audio.Play();
				}



				break;
			case 2:
				if(vihuHuomattuAluksi == false)
				{
					vihuHuomattuAluksi = true;
					audio.clip = hey2;
					audio.Play();
				}
				break;
			case 3:
				if(vihuHuomattuAluksi == false)
				{
					vihuHuomattuAluksi = true;
					audio.clip = hey2;
					audio.Play();
				}
				break;
			case 4:
				if(vihuHuomattuAluksi == false)
				{
					vihuHuomattuAluksi = true;
					audio.clip = hey2;
					audio.Play();
				}
				break;
			}
			// Stays in Boast until the taunt clip finishes; the clip is only started once because
			// the flag stays set.
			if(audio.isPlaying == false){ //Tästä vihu siirtyy Activeen.
				_tila = Tila.Active;
			}
	}

	void toactive(){ // asevalinta


		Debug.Log("Active!");
		
		transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
		_tila = Tila.Shoot;
	}



	void stun(){ // Stun
		animation["pataan"].speed = 2.5f;
		animation.Play ("pataan");
		if(StunnissaTimer <= 0.0f){
			animation.Stop();
			_tila = Tila.move;
		}
		Debug.Log("Stun!");

	}

	void downed(){ // Down
		
		vihuSelallaan_bool = true;
		
		Debug.Log("Downed!");

		if(vihuSelallaan_timer <= 0.0f){
			vihuSelallaan_bool = false;
			vihuSelallaan_timer = 0.0f;
			_tila = Tila.Rising;
		}


	}


	void strike(){ // Strike
		if(Time.timeScale != 0) {
			transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
			if(animation.IsPlaying("lyonti")==false){
				animation.Stop();
			}

			Debug.Log("Strike!");

			animation.Play ("lyonti");
			animation["lyonti"].speed = 2.5f;
			// Sends damage every frame in Strike, scaled by the frame time to 3 a second.
			storedData.gameObject.SendMessage("ApplyDamage", damage * Time.deltaTime, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void shoot(){ //ammunnassa

		transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z)); // katsotaan kohti mm. Paulin ampumissuunta
			// One bullet per burstDelay, 2 seconds at start.
			if(Time.time > lastFireTime + burstDelay) { //luodin ammunnan viive loopassa
			animation.CrossFade("ase_nosto");
			animation.CrossFade("ampuminen");
			audio.clip = revolveri;
			audio.Play();
			vihuAmpuu = true;


					lastFireTime = Time.time;
					Instantiate(FSM_NTPaulGunPrefab, transform.position, transform.rotation); //instansioidaan luodin prefaba
					PaulLuotiLaskuri++;

				

			}

		// The counter is static and shared by all instances, and Start resets it to 0; the burst
		// ends once the count passes 16, after 17 shots.
		if(PaulLuotiLaskuri > 16){ // jos ammuttu x-määrä luoteja siirtyy Moveen (ammunnan lopetus)
			_tila = Tila.move;
		}
	}

	void tomove(){ // liikehdinta
		if(Time.timeScale != 0) {
			animation.Play("kavely");
			
			Debug.Log("move!");

			transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));



			if(valimatka > maksimiEtaisyys)
			{
				// Moves 1/22 of a unit per 60th of a second, about 2.7 units per second, whatever
				// the frame rate.
				transform.Translate(Vector3.forward/vihun_nopeus*Time.deltaTime*60f, Space.Self);
			}

			//resetoidaan viimeiseksi suoritettujen tilojen timerit jos vihu liikkuu
			if (_tila != Tila.Rising) {
				vihuSelallaan_timer = 1.8f;
				RisingTimeri = 0.8f;
				vihuNouseeYlos = false;
			}
		}
	}
	
	//HOLD STATEN (heiton ja pidon) KOODIA ALLA
	
	
	void hold(){ // kun kiinni paulissa
		
		animation.Play("kiinni");
		
		if(pitoon){
			pitoon = false;
		}
		cTime = 0.0f;
		// Height is forced to 0 while the body follows the grab collider.
		transform.position = new Vector3(dmgcollider.position.x,0,dmgcollider.position.z);
		transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
		
		Debug.Log("Hold");
		
		// Leaves Hold when the Attack side reports the grab is over; a throw request checked later
		// in the same frame wins.
		if(Attack.kiinniCheck <= 0){
			_tila = Tila.move;
		}
		
		if(heittoon){
			_tila = Tila.Thrown;
		}
		
	}
	
	void thrown(){ // paulin heittyminen
		
		animation.Play("kaatuu");

		Debug.Log("Thrown!");
		
		if(heittoon){
			heittoon = false;
		}
		
		// cTime is 0 only on the first Thrown frame, so the flight path is fixed once from where
		// the throw began.
		if(cTime == 0.0f)
		{
			startPos = new Vector3(dmgcollider.position.x, dmgcollider.position.y - 1.0f, dmgcollider.position.z);
			endPos = new Vector3(startPos.x + heittoX, startPos.y, startPos.z + heittoZ);
		}
		
		cTime += Time.deltaTime * 3.0f;
		
		Vector3 position = Vector3.Lerp(startPos, endPos, cTime);
		// Clamp01 keeps the arc to the first third of a second (cTime 0..1) and peaks 2 units up
		// at cTime 0.5; after that the body rests at endPos until cTime passes 2.
		position.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);
		
		transform.position = position;
		
		if(cTime > 2.0f)
		{
			cTime = 0.0f;
			_tila = Tila.Downed;
		}
		
	}
	
	void rising(){ // Rising
		Debug.Log ("Rising!");
		vihuNouseeYlos = true;
		animation.Play("ylos");
		if(RisingTimeri <= 0.0f){
			vihuNouseeYlos = false;
			RisingTimeri = 0.0f;
			_tila = Tila.move;
		}
		
	}
	
	void dead(){
		
		Debug.Log("Dead!");
		
		if(curHp <= 0.0f){
			animation.Play("kaatuu");
			
			if(vihuDeadTimer <= 0.0f){
				animation.Stop();
				if(curHp <= 0.0f){
					Debug.Log ("Tuhosit vihun!");
					int kolikot = UnityEngine.Random.Range(1, 10);
					for (int i = 0; i < kolikot; i++) { // dropataan satunnainen määrä coineja
						Instantiate (coin, transform.position, transform.rotation);
					}
					// Undoes this enemy's count on the Attack side only if it was ever inside the
					// player's damage trigger.
					if(colliderissa){
						Attack.enemiesOnTrigger--; //Kun vihu on colliderissa
					}
					Destroy (gameObject);
				}
			}
		}
	}
	
	float timer(float s){
		
		if(s>0){
			s -= Time.deltaTime;
		}
		if(s <= 0){
			s = 0;
		}
		return s;
	}
	
	//Attack.cs viestien vastaanottoa
	
	void toHold(int s){
		
		if(s == 1){
			pitoon = true;
			Debug.Log ("PAULISTA KIINNI");
		}
		
	}
	
	void toThrown(int t){
		
		if(t == 1){
			heittoon = true;
		}
		
	}
	
	/// <summary>
	/// Sets both throw and push offsets from a direction code 1 to 8; throws go 4 units in a
	/// straight line or 3+3 on a diagonal. Other codes leave the old values.
	/// </summary>
	void suunta(int s){ //suunta formulat
		
		if(s == 1){
			heittoZ = 0;
			heittoX = -4;
			
			knockbackZ = 0;
			knockbackX = -2;
		}
		
		if(s == 2){
			heittoZ = 0;
			heittoX = 4;
			
			
			knockbackZ = 0;
			knockbackX = 2;
		}
		
		if(s == 3){
			heittoZ = 4;
			heittoX = 0;
			
			knockbackZ = 2;
			knockbackX = 0;
		}
		
		if(s == 4){
			heittoZ = -4;
			heittoX = 0;
			
			knockbackZ = -2;
			knockbackX = 0;
		}
		
		if(s == 5){
			heittoZ = 3;
			heittoX = 3;
			
			knockbackZ = 1;
			knockbackX = 1;
		}
		
		if(s == 6){
			heittoZ = -3;
			heittoX = 3;
			
			knockbackZ = -1;
			knockbackX = 1;
		}
		
		if(s == 7){
			heittoZ = -3;
			heittoX = -3;
			
			knockbackZ = -1;
			knockbackX = -1;
		}
		
		if(s == 8){
			heittoZ = 3;
			heittoX = -3;
			
			knockbackZ = 1;
			knockbackX = -1;
		}
	}

	

	//ALLA OLEVAT OVAT YKSITTÄISET COLLIDERIT MITÄ VASTAAN TULEE ISKIN PELAAJA JA NIIDEN TAKAA SAADUT VAIKUTUKSET PAULIIN

	void iskuJ(int dmg){ //ISKU VASTAUS 1
		
		// Hits do nothing while the body is down.
		if(vihuSelallaan_bool == false){
			if(animation.isPlaying){
				animation.Stop();
			}
			
			_tila = Tila.Stun;
			
			curHp -= dmg;
			Instantiate(this.hitParticle, lhand.position, transform.rotation);
			
			audio.clip = hit1;
			audio.Play();
		}
		
	}
	
	
	void iskuJJ(int dmg){ //ISKU VASTAUS 2
		
		if(vihuSelallaan_bool == false){
			if(animation.isPlaying){
				animation.Stop();
			}
			
			_tila = Tila.Stun;
			
			curHp -= dmg;
			Instantiate(this.hitParticle, rhand.position, transform.rotation);
			
			audio.clip = hit2;
			audio.Play();
		}
		
	}
	
	/// <summary>
	/// Unlike the first two hits, this one neither stops the animation nor stuns.
	/// </summary>
	void iskuJJJ(int dmg){ //ISKU VASTAUS 3, SPESIAALI
		
		if(vihuSelallaan_bool == false){
			
			curHp -= dmg;
			Instantiate(this.hitParticle, lhand.position, transform.rotation);
			
			audio.clip = hit3;
			audio.Play();
		}
		
	}
	
	void iskuJJK(int dmg){//isku 4 varvas
		
		if(vihuSelallaan_bool == false){
			
			curHp -= dmg;
			Instantiate(this.hitParticle, lleg.position, transform.rotation);
			
			audio.clip = hit3;
			audio.Play();
		}
	}

	
	void saha(int dmg){ //VANHA JUTTU SAHAN ALLA KUOLEMINEN
		curHp -= dmg;
	}
	
	/// <summary>
	/// Code 1 sets health to zero, so the next Update goes to Dead.
	/// </summary>
	void super(int s){
		
		if(s == 1){
			curHp = 0;
		}
	}
	
	
	void OnTriggerStay(Collider otherObject){ //ERIKSEEN VIHUN JA PELAAJAN NORMI TÖRMÄYS
		if (otherObject.tag == "Enemy") {
			Tormays ();
		}
		
		if(otherObject.tag == "PlayerDmg"){
			colliderissa = true;
		}
		
	}


	private void Tormays()
	{
		// Only starts a new push once the previous one is done, so staying in contact does not
		// restart it every frame.
		if(vihutTormaa == false)
		{
			vihutTormaa = true;
			lerpAjastin = 0.7f;
			
			// Int Range excludes the top, so each axis is -2..1 and the push leans toward negative
			// values.
			tonaisyKerroinZ = UnityEngine.Random.Range(-2, 2);
			tonaisyKerroinX = UnityEngine.Random.Range(-2, 2);
		}
	}
}
