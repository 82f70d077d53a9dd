/*
 * Runs one melee enemy as a state machine. Each frame, Update calls the handler for the current
 * Tila, then applies shared rules for pushing enemies apart, keeping yaw only, grabbing, timers,
 * death, and switching between walking and striking by distance. Handlers change state by setting
 * _tila, while most of their timers count down in Update. The int-argument methods near the end
 * take grab, throw, direction and hit inputs.
 */
using UnityEngine;

public class FSM_Bill : MonoBehaviour {
	
	public GameObject hitParticle;
	private Transform lhand;
	private Transform rhand;
	private Transform lleg;
	
	public AudioClip hit1;
	public AudioClip hit2;
	public AudioClip hit3;
	
	public enum Tila
	{
		Boast,
		Active,
		Stun,
		Downed,
		Strike,
		move,
		Thrown,
		Hold,
		Rising,
		Dead
	};
	public Tila _tila;
	
	public Transform playeri;
	public Transform enemy;
	public GameObject coin;
	private GameObject storedData;
	private float valimatka;
	private float maksimiEtaisyys;
	public float vihun_nopeus;
	private float damage;
	public float vihuAmpuuViive;
	public float burstDelay;
	public float lastFireTime;
	public bool vihuAmpuu;
	public float AnimaatioTimer;
	public bool AnimaatioPaalla;
	public static int PaulLuotiLaskuri; //luotien laskuri kumpaakin laatikkoa varten yksi
	public float aika;
	public float klipinaika;
	public float vihuSelallaan_timer;
	public bool vihuSelallaan_bool;
	public float StunnissaTimer;
	public float vihuDeadTimer;
	public float RisingTimeri;
	public bool vihuNouseeYlos;
	public float curHp;
	private float cTime;
	private float cTime2;
	private float trajectoryHeight= 2f;
	private int knockbackX;
	private int knockbackZ;
	private Vector3 startPos;
	private Vector3 endPos;
	private Vector3 start;
	private Vector3 end;
	private bool vihutTormaa;
	private int tonaisyKerroinX;
	private int tonaisyKerroinZ;
	private float lerpAjastin;
	private int heittoX;
	private int heittoZ;
	private Transform dmgcollider;
	private bool heittoon;
	private bool pitoon;
	private bool colliderissa;

	public bool deadEnemy;

	void Start () {
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["lyonti"].wrapMode = WrapMode.Once;
		animation["kavely"].wrapMode = WrapMode.Loop;
		animation["heitto"].wrapMode = WrapMode.Once;
		// FindWithTag returns a single object per tag, so every enemy shares the same hand and
		// foot transforms for placing hit particles.
		lhand = GameObject.FindWithTag ("vasen").transform;
		rhand = GameObject.FindWithTag ("oikea").transform;
		lleg = GameObject.FindWithTag ("varvas").transform;

		lerpAjastin = 0.7f;
		_tila = Tila.move;
		dmgcollider=GameObject.Find("dmgCollider").transform;
		playeri=GameObject.FindWithTag("Player").transform;
		enemy=GameObject.FindWithTag("Enemy").transform;
		
		curHp = 30;
		transform.LookAt(playeri);
		
		damage = 3f;
		vihun_nopeus = 22f;
		burstDelay = 2f;
		lastFireTime = 0.0f;
		AnimaatioTimer = 2.0f;
		PaulLuotiLaskuri = 0;
		vihuSelallaan_timer = 1.8f;
		vihuDeadTimer = 1f;
		RisingTimeri = 0.8f;
		
		maksimiEtaisyys = 2f;
		StunnissaTimer = 0.2f;
		transform.rotation = Quaternion.Euler(0,270,0);
		
		storedData=GameObject.Find("gui_kehys");

	
		}
		
		

	void Update () {
		
		
		switch (_tila)
		{
		case Tila.Boast:
			boast();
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
		case Tila.move:
			tomove();
			break;
		case Tila.Thrown:
			thrown();
			break;
		case Tila.Hold:
			hold();
			break;
		case Tila.Rising:
			rising();
			break;
		case Tila.Dead:
			dead();
			break;
		}
		
		
		start = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		end = new Vector3(start.x + tonaisyKerroinX, start.y, start.z + tonaisyKerroinZ);
		
		if(_tila != Tila.Hold && vihutTormaa == true){
		
			if(lerpAjastin >0){
				
				lerpAjastin -= Time.deltaTime;
			}
			
			// Each frame the enemy moves by the fraction deltaTime*2 of the offset, so it travels
			// about twice the offset per second. Over the 0.7 s of lerpAjastin, an offset of 1
			// gives roughly 1.4 units. Hold is excluded, so a grabbed enemy stays on the collider.
			Vector3 lerpi = Vector3.Lerp(start, end, (Time.deltaTime*2));
		
			transform.position = lerpi;
			
			if(lerpAjastin <= 0){
				
				lerpAjastin = 0;
				vihutTormaa = false;
			}
		}
		
		Vector3 rotaatio = transform.rotation.eulerAngles;
		rotaatio = new Vector3(0.0f, rotaatio.y, 0.0f);
		transform.rotation = Quaternion.Euler(rotaatio);
		
		// A grab request set by toHold overrides whatever state ran this frame, and lifts an enemy
		// that lies downed.
		if(pitoon){
			_tila = Tila.Hold;
			vihuSelallaan_bool = false;
		}
		
		// Stun counts down here after stun() has run this frame, and any other state re-arms the
		// 0.2 s, so each stun lasts about 0.2 s.
		if(_tila == Tila.Stun){
			
			StunnissaTimer -= Time.deltaTime;
		}
		if(_tila != Tila.Stun){
			
			StunnissaTimer = 0.2f;
		}
		
		if (curHp <= 0){//if vihulla on 0 elämää
			// The throw animation starts only on the first dying frame, while vihuDeadTimer is
			// still exactly 1, and not while the enemy lies on its back.
			if (!animation["heitto"].enabled && vihuDeadTimer == 1f && vihuSelallaan_bool == false)
			{
				animation.Play("heitto");
			}
			
			_tila = Tila.Dead;
			}
		
		// Distance is measured after the handler ran, so the state changes below take effect on
		// the next frame.
		valimatka = Vector3.Distance(playeri.position, transform.position);
		

		
		// The enemy switches to striking under 2 and back to walking over 2.5. Between those
		// distances it keeps its current state, so it doesn't flicker at the edge.
		if (valimatka < 2f && _tila == Tila.move) {
			
			 _tila = Tila.Strike;
		}
		
		if (valimatka > 2.5f && _tila == Tila.Strike) {
			
			 _tila = Tila.move;
		}

		// The downed, rising, animation and death timers are counted down here, and their handlers
		// only compare them against zero.
		if (vihuSelallaan_bool == true)
		{
			vihuSelallaan_timer -= Time.deltaTime;

		}
		if (vihuNouseeYlos)
		{
			RisingTimeri -= Time.deltaTime;
		}
		if (AnimaatioPaalla == true)
		{
			
			AnimaatioTimer -= Time.deltaTime;
			
		}
		if (_tila == Tila.Dead) 
		{

			vihuDeadTimer -= Time.deltaTime;
			
		}
		
		
		if(_tila == Tila.Dead){
			
			deadEnemy = true;
			
			}
		else deadEnemy = false;
	}
	


	
	void boast(){
		
		_tila = Tila.Active;
		}
		
		void toactive(){
		Debug.Log("Active!");
		_tila = Tila.move;
		}
	
	void stun(){
		animation["pataan"].speed = 2.5f;
		animation.Play("pataan");
		if(StunnissaTimer <= 0){
			
			animation.Stop();
			_tila = Tila.move;
			}
	}
	
	
	/// <summary>
	/// Lying down lasts 1.8 s, the value tomove sets for vihuSelallaan_timer, and the hit methods
	/// ignore damage during that time.
	/// </summary>
	void downed()
	{
		vihuSelallaan_bool = true;
		Debug.Log("Downed!");
		
		if(vihuSelallaan_timer <= 0){
			
			vihuSelallaan_bool = false;
			vihuSelallaan_timer = 0;
			_tila = Tila.Rising;
		}
	}
	void strike(){
		if(Time.timeScale!=0){	
		
		transform.LookAt( new Vector3(playeri.position.x,0,playeri.position.z));
		
			if(!animation.IsPlaying("lyonti")){
				animation.Stop();
			}
		
		Debug.Log("Strike!");
		animation.Play("lyonti");
		animation["lyonti"].speed = 1.5f;

		// Damage is sent every frame while striking, scaled by the frame time to 3 a second.
		storedData.SendMessage("ApplyDamage", damage * Time.deltaTime, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void tomove(){
		
		if(Time.timeScale!=0){
			
			animation["kavely"].speed = 1.5f;
			
			animation.Play("kavely");
			Debug.Log("move!");
		transform.LookAt( new Vector3(playeri.position.x,0,playeri.position.z));
			
		if(valimatka > maksimiEtaisyys){
			
			// Moves 1/22 of a unit per 60th of a second forward; larger vihun_nopeus means slower
			// movement.
			transform.Translate(Vector3.forward/vihun_nopeus*Time.deltaTime*60f, Space.Self);
		}
		// This handler runs only in move state, so the check holds and the down and rise timers
		// are re-armed for the next knockdown.
		if(_tila != Tila.Rising){
			vihuSelallaan_timer = 1.8f;
			RisingTimeri = 0.8f;
			vihuNouseeYlos = false;
		}
			
			}
	}
	
	void hold(){
		animation.Stop();
		if(pitoon){ pitoon = false;}
		// Resetting cTime on every held frame makes thrown() take a fresh start point from the
		// damage collider on its first frame.
		cTime = 0;
		
		transform.position = new Vector3(dmgcollider.position.x, 0, dmgcollider.position.z);

		transform.LookAt( new Vector3(playeri.position.x,0,playeri.position.z));
		Debug.Log("Hold");
		
			// Both checks run, so a pending throw wins over a release in the same frame.
			if(Attack.kiinniCheck <= 0){
				
				_tila = Tila.move;
			}
		if(heittoon){
			
			_tila = Tila.Thrown;
			}
		
		}
	
	void thrown(){
		animation.Play("heitto");
		Debug.Log("Thrown!");
		
		if(heittoon){ heittoon = false; }
		
		// cTime advances at three times the frame time. Lerp clamps at 1, so the enemy reaches
		// endPos after 1/3 s, and the sine arc peaks 2 units up at cTime 0.5. The enemy then rests
		// at endPos until cTime passes 3, one second in all, before going Downed.
		if(cTime == 0){
			startPos = new Vector3(dmgcollider.position.x, dmgcollider.position.y-1, dmgcollider.position.z);
			endPos = new Vector3(startPos.x + heittoX, startPos.y, startPos.z + heittoZ);
		}
			
		cTime+= Time.deltaTime*3;
		
		Vector3 vihutHeittoon = Vector3.Lerp(startPos, endPos, cTime);
		vihutHeittoon.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);
		transform.position = vihutHeittoon;

		if(cTime>(3)){
			cTime=0.0f;
			_tila = Tila.Downed;
			}
		}
	
	
	void rising (){
		
		Debug.Log("Rising!");
		vihuNouseeYlos = true;
		animation.Play("nousu");
		
		if(RisingTimeri <= 0){
			vihuNouseeYlos = false;
			RisingTimeri = 0;
			_tila = Tila.move;
		}
		
		
	}
	
	
	void dead(){
		Debug.Log("Dead!");
		if(vihuDeadTimer <= 0){
			

		vihuDeadTimer = 0;
		
			if(curHp <= 0){

				
				animation.Stop();
				Debug.Log("Tuhosit vihun!");
				// Integer Random.Range excludes its upper bound, so 1 to 9 coins drop.
				int kolikot = Random.Range(1,10);
				for(int a = 0; a< kolikot; a++){
				Instantiate(coin, transform.position, transform.rotation);
			
				}
				
				
				if (colliderissa){Attack.enemiesOnTrigger--;}//remove from count before the instigator object is destroyed
				Destroy(gameObject);
			}
		}
	}
	/// <summary>
	/// Returns s reduced by one frame's time and floored at 0, so the caller has to store the
	/// result.
	/// </summary>
	float timer(float s) {
		if (s > 0) {
			s -= Time.deltaTime;
		}
		if (s <= 0) {
			s = 0;
		}
		return s;
	}
	
	/// <summary>
	/// Only a value of 1 raises the grab flag, and Update then puts the enemy in Hold and clears
	/// the lying-down flag.
	/// </summary>
	void toHold(int s){
		if( s == 1){
			pitoon = true;
			Debug.Log("PAULISTA KIINNI");
		}
	}
	
	void toThrown(int t){
		if( t == 1){ heittoon = true; }
	}
	
	/// <summary>
	/// Maps a direction code to throw offsets: 1 and 2 give -x and +x, and 3 and 4 give +z and -z,
	/// each by 4 units. Codes 5 to 8 give diagonals of 3 on both axes, and other codes keep the
	/// previous values.
	/// </summary>
	void suunta(int s){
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
	
	void iskuJ(int dmg)// lyöty vasemmalla kädellä
	{
		// Hits are ignored while the enemy lies down, is dead or already has 0 HP. The two hand
		// hits stop the animation and stun, while iskuJJJ and iskuJJK only deal damage.
		if(!vihuSelallaan_bool && _tila != Tila.Dead && curHp > 0){
		
			if(animation.isPlaying){ animation.Stop();}
			
			_tila = Tila.Stun;
			curHp-=dmg;
			Instantiate(hitParticle, lhand.position, transform.rotation);
			audio.clip = hit1;
			audio.Play();
			
			
			
		}
	}
	
	void iskuJJ(int dmg)// lyöty oikealla kädellä
	{
		if(!vihuSelallaan_bool && _tila != Tila.Dead && curHp > 0){
			
			if(animation.isPlaying){ animation.Stop();}
		
			_tila = Tila.Stun;
			curHp-=dmg;
			Instantiate(hitParticle, rhand.position, transform.rotation);
			audio.clip = hit2;
			audio.Play();
		}
	}
	void iskuJJJ(int dmg)// lyöty vasemmalla kädellä
	{
		if(!vihuSelallaan_bool && _tila != Tila.Dead && curHp > 0){
			curHp-=dmg;
			Instantiate(hitParticle, lhand.position, transform.rotation);
			audio.clip = hit3;
			audio.Play();
			
			
			
		}
	}
	void iskuJJK(int dmg)// lyöty jalalla
	{
		if(!vihuSelallaan_bool && _tila != Tila.Dead && curHp > 0){
			curHp-=dmg;
			Instantiate(hitParticle, lleg.position, transform.rotation);
			audio.clip = hit3;
			audio.Play();
		}
	}
	void saha(int dmg)// lyöty sahalla
	{
			// Unlike the other hits, this one has no guard and can push curHp further below 0.
			curHp-=dmg;
	}
	
	void super(int s)// lyöty super draw spelllä
	{
		if(s == 1){
			
			curHp = 0;
		} 
	}
	
	
	
	void OnTriggerStay(Collider otherObject){
		
		if (otherObject.tag == "Enemy"){
			Tormays();
		}
		
		if (otherObject.tag == "PlayerDmg"){colliderissa = true;}
		
	}
	
	void Tormays (){
		
		
		// A push already in progress is not restarted. Integer Random.Range gives offsets from -2
		// to 1 on each axis.
		if(!vihutTormaa){
			
			vihutTormaa = true;
			lerpAjastin = 0.7f;
			tonaisyKerroinZ = Random.Range(-2, 2);
			tonaisyKerroinX = Random.Range(-2, 2);
			}
		}

	
	}
