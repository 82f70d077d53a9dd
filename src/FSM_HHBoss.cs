/*
 * Runs a boss enemy as a state machine: each frame Update calls the handler for the static _tila,
 * then applies shared timers and checks that move it between states. Approaching the player (move)
 * turns into hitting within 2 units (Strike), and 5 seconds of these send it running to a kohde
 * object (RunToSide). vaihdaTila, called by the Seina triggers, starts either spawning
 * FSM_HHBossGunPrefab copies (Dakka) or the tilulilu animation (Tilu), which leads into a rush
 * with heavy damage (SuperIsku). Damage goes to the gui_kehys object as ApplyDamage messages,
 * while iskuJ and its siblings and saha lower the static curHp; at 0 the boss dies and the credits
 * scene later loads.
 */
using UnityEngine;

public class FSM_HHBoss : MonoBehaviour {
	public enum Tila {Active,Stun,Strike,move,Rising,RunToSide,Tilu,Dakka,SuperIsku,Dead}
	
    public bool deadEnemy = false;
    public GameObject hitParticle; //vihun iskuefekti
    private Transform lhand; //henryn vasen käsi.
    private Transform rhand; //henryn oikea käsi.
    private Transform lleg; //henryn oikea jalka.

    public AudioClip hit1; //efektit kun henry nakkaa vihua
    public AudioClip hit2;
    public AudioClip hit3;
	
	/// <summary>
	/// Static, so all instances share one state and the Seina triggers can change it through
	/// vaihdaTila with no reference to the boss.
	/// </summary>
	public static Tila _tila;

    //Bossin oman scriptin vakio
    public Transform playeri;
    public Transform enemy;
    public GameObject FSM_HHBossGunPrefab;
    public GameObject coin;
    public GameObject BossDefeated;
    public Transform seina;
    GameObject storedData;

    private float liianLikella;
    private float valimatka;
    private float maksimiEtaisyys;
    private float alkuValimatka;

    private bool vihuHuomattuAluksi=false;
    public float vihun_nopeus;
    private float damage;
    private float SuperDamage;

    public float vihuAmpuuViive;
    public float burstDelay;
    public float lastFireTime;

    public static bool vihuAmpuu = false;//vihun boolean, että se ampuii

    public float AnimaatioTimer;//vihun animaatiotimeri
    public bool AnimaatioPaalla = false; //vihun animaatioboolean

    int worldcounter = 1;
    /// <summary>
    /// Bullets counted in the current Dakka round. It is reset only by Start and by dakka at 17, so
    /// a count left when Dakka ends carries into the next visit.
    /// </summary>
    public static int BossLuotiLaskuri;
    public AudioClip sarjatuli;
    public AudioClip tilulilu;

    public GameObject Musiikki;//Pelin musiikkiobjekti

    public bool vihuTiluttaa= false;

    public float SuperIskuTimer;
    public float aika;//Bossikohtauksen pituus
    public float klipinaika;//Oma bossikohtauksen klippi lopettaa sen
   
	//Boolean kuolemanäkymiselle:
	public float vihuSelallaan_timer;
	public bool vihuSelallaan_bool=false;
    public float vihuDeadTimer;
    public float RisingTimeri;
    public bool vihuNouseeYlos;

    /// <summary>
    /// Static, so it is shared by all instances; Start sets 800 and Update switches to Dead at 0 or
    /// below.
    /// </summary>
    public static float curHp; //vihun nykyhp
	float vihuNauruTimer;
	public bool vihuNauraa=false;
    public bool NaytaBossDefeated = false;
    public int BossDefeatedCounter = 0;

    float cTime;
    float cTime2;
    int knockbackX;
    int knockbackZ;
    Vector3 startPos;
    Vector3 endPos;
    Vector3 start;
    Vector3 end;
    bool vihutTormaa;
    int tonaisyKerroinX;
    int tonaisyKerroinZ;
    float lerpAjastin;
    int heittoX;
    int heittoZ;
    Transform dmgcollider;
    bool heittoon;
    bool pitoon;
    bool stunCheck;
    bool colliderissa;
    Transform kohde;
    public int randomReuna;
    public bool VihuReunassa;
    /// <summary>
    /// Limits a RunToSide, Dakka or Tilu stretch to 7 seconds: it counts down while VihuReunassa is
    /// set and is refilled every frame in any other state.
    /// </summary>
    public float VihuReunassaTimeri;
    /// <summary>
    /// Seconds of move or Strike left before Update switches to RunToSide, in any mix of the two.
    /// </summary>
    public float kavelyTimer;
    public float creditsTimer;
    public bool aloitaCreditsTimer;
    float trajectoryHeight = 2f;
    float speed = 10f;




    void Start () {
        Musiikki = GameObject.Find("Musiikki");
        lhand = GameObject.FindWithTag("vasen").transform; //Henryn kädet objektista löytyy "vasen" ja "oikea" -tagiset objektit.
        rhand = GameObject.FindWithTag("oikea").transform;
        lleg  = GameObject.FindWithTag("varvas").transform;
		
		// tilu relies on tilulilu playing Once, so IsPlaying turns false at its end; the looping
		// clips run until another Play or Stop.
		animation ["isku"].wrapMode = WrapMode.Loop; //animaatioiden märäykset.
		animation ["kavely"].wrapMode = WrapMode.Loop;
		animation ["tilulilu"].wrapMode = WrapMode.Once;
		animation ["juoksu"].wrapMode = WrapMode.Loop;
		animation ["voimakas_isku"].wrapMode = WrapMode.Once;
		animation ["ampuminen"].wrapMode = WrapMode.Loop;
		animation ["kuolema"] .wrapMode = WrapMode.Once;
        kavelyTimer = 5f;
        lerpAjastin = 0.7f;

            _tila = Tila.move;
            dmgcollider = GameObject.Find("dmgCollider").transform;
		    playeri = GameObject.FindWithTag("Player").transform;
		    curHp = 800;   //Vihun Hp
		    transform.LookAt(playeri);
            damage = 9f;
            SuperDamage = 30f;
		    liianLikella = 7;
		    vihun_nopeus = 22;
            burstDelay = 0.1f;
            lastFireTime = 0;
            AnimaatioTimer = 2f; 
            BossLuotiLaskuri = 0;
            vihuAmpuuViive = 2;


            vihuSelallaan_timer = 1.8f;
            RisingTimeri = 0.8f;
            vihuDeadTimer = 1.8f;
            vihuNauruTimer = 2;
       

            maksimiEtaisyys = 2;
            creditsTimer = 10f;

            transform.rotation = Quaternion.Euler(0, 0, 0);
            VihuReunassaTimeri = 7;

            // kohde starts as the boss itself so it is never null; on the first frame Update draws
            // randomReuna and points kohde at a HenryBoss_Seina object.
            kohde = transform;

            vihuTiluttaa = false;

            SuperIskuTimer = 1f;
            randomReuna = 0;

        // Receiver of every ApplyDamage message; with DontRequireReceiver no error is reported if
        // it has no such method.
        storedData = GameObject.Find("gui_kehys");

	}
   

        void Update () {
    

      // The handler runs before the checks below, so a state it sets is already seen by them in
      // the same frame.
      switch (_tila){
            case Tila.Active: toactive();break;
			case Tila.Stun: stun(); break;
			case Tila.Strike: strike(); break;
			case Tila.move: tomove(); break;
            case Tila.Rising: rising(); break;
            case Tila.RunToSide: runtoside(); break;
            case Tila.Tilu: tilu(); break;
            case Tila.Dakka: dakka(); break;
            case Tila.SuperIsku: superisku(); break;
			case Tila.Dead: dead(); break;
         
         
      }//endSwitch

      // E.g. 3 seconds of move plus 2 of Strike use up the 5 seconds, since both count down
      // kavelyTimer.
      if(_tila == Tila.move || _tila == Tila.Strike)
      {
        kavelyTimer -= Time.deltaTime;

        //jos randomtimer loppuu, vaihdetaan vihun tila
        if(kavelyTimer <= 0)
        {
            kavelyTimer = 0;
            _tila = Tila.RunToSide;
        }
      }

      // The LookAt targets use y = 0, which can tilt the boss; keeping only the yaw keeps it
      // upright.
      Vector3 enemyRotation = transform.rotation.eulerAngles;//blokkaa vihun kallistumisen
      enemyRotation = new Vector3(0,enemyRotation.y,0);
      transform.rotation = Quaternion.Euler(enemyRotation);

        //Boss dies if the variable curHP reach zero
        if(curHp <= 0)
        {
            deadEnemy = true;
            // Checked every frame after the handler, so a killing hit that set Stun gives way to
            // Dead within one frame.
            _tila = Tila.Dead;
        }

      	valimatka = Vector3.Distance(playeri.position, transform.position); //Bossihahmo vaihtaa tilaa etäisyydestä pelihahmoon riippuen
		// The gap between 2 and 2.5 stops the boss flipping states every frame near 2 units; e.g.
		// at 2.2 it keeps whichever of move or Strike it had.
		if(valimatka < 2 && _tila == Tila.move){
			_tila = Tila.Strike; //Bossihahmo lähestyy pelihahmoa kunnes tulee tarpeeksi lähelle
		}else if(valimatka > 2.5f && _tila == Tila.Strike){
			_tila = Tila.move; //palaa alkuputkahtelutilaan hahmokontrollien takia.
		}

		if(AnimaatioPaalla==true){
			AnimaatioTimer-=Time.deltaTime;
		}

        if (_tila == Tila.Dead) //kuolemanäkymis timer
        {
            vihuDeadTimer -= Time.deltaTime;
        }

        // Outside these states randomReuna is drawn anew each frame, so the value used is the last
        // one drawn before RunToSide, and it stays fixed through RunToSide, Dakka and Tilu.
        if(_tila!=Tila.RunToSide && _tila!=Tila.Dakka && _tila!=Tila.Tilu)
        { RandomiReuna(); VihuReunassaTimeri =7; VihuReunassa=false; }


        
        //RunToSide scripti
        if(VihuReunassa==true)
        {
            // Holding kavelyTimer at 5 gives move a full 5 seconds once the run to kohde is over.
            kavelyTimer = 5f;
            
        
            float distance = Vector3.Distance(kohde.position, transform.position);

            //Get direction vector from target position
            Vector3 dir = kohde.position - transform.position; 

            //Normalize
            dir.Normalize();

            // Calculate the movement for this frame.
            float movementThisFrame = speed * Time.deltaTime;  
            
            //Move the transform in the desired position
            transform.position = transform.position + (dir*movementThisFrame);

            //If the distance is less than 0.1 the transform is aligned to desired position. This prevents the jiggly behavior.
            if(distance < 0.1) 
            {
                transform.position = kohde.position;
            }

             //fail-safe:
                if(VihuReunassaTimeri > 0) { VihuReunassaTimeri -= Time.deltaTime;}
                // VihuReunassa stays set through Dakka and Tilu, so this limit also ends them;
                // e.g. a Tilu still going 7 seconds after RunToSide began is cut back to move.
                if(VihuReunassaTimeri <= 0) {VihuReunassaTimeri = 0; _tila =Tila.move; }
        

         
        }

        //Dakka testausta
        if (_tila == Tila.Dakka)
        {
            // Held at 0 through Dakka unless dakka sets it to 2 after a round; any other state
            // zeroes it, so each Dakka visit starts with no wait.
            vihuAmpuuViive -= Time.deltaTime;
            if (vihuAmpuuViive <= 0) { vihuAmpuuViive = 0; }
        }
        if (_tila != Tila.Dakka)
        { vihuAmpuuViive = 0; }


        if(_tila == Tila.RunToSide && _tila!=Tila.Dakka)
        {transform.LookAt(new Vector3(kohde.position.x, 0, kohde.position.z));}
        
        

        // The fire clip plays only in Dakka and the tilulilu clip only in Tilu; once a hit sound
        // replaces audio.clip, these checks no longer match until the clip is set again.
        if(_tila!=Tila.Dakka && audio.clip==sarjatuli)
        {if(audio.isPlaying==true) { audio.Stop();}}

        else if(_tila==Tila.Dakka && audio.clip==sarjatuli && audio.isPlaying==false)
        { audio.Play();}

        if(_tila!=Tila.Tilu && audio.clip==tilulilu)
        {if(audio.isPlaying==true) { audio.Stop();} }
        else if(_tila==Tila.Tilu && audio.clip==tilulilu && audio.isPlaying==false)
        { audio.Play();}


        // 1 targets HenryBoss_Seina and 2 to 4 target HenryBoss_Seina2; the object is looked up
        // again every frame.
        if(randomReuna ==1) { kohde = GameObject.Find("HenryBoss_Seina").transform;}
        else if(randomReuna == 2|| randomReuna==3 || randomReuna ==4 ) { kohde = GameObject.Find("HenryBoss_Seina2").transform;}


        // In SuperIsku the speed divisor drops to 5, so the boss moves 1/5 unit per 60th of a second
        // instead of 1/22. Past 2 units the boss runs; closer, it keeps the blow and its damage
        // going every frame until SuperIskuTimer has counted down 1 second, then goes back to walking.
        if(_tila == Tila.SuperIsku)
        {
            vihun_nopeus = 5;

            if(valimatka >2f)
            {animation.Play("juoksu");}

            else if(valimatka <2f)
            {
                if(animation.IsPlaying("juoksu")==true){animation.Stop();}
                if(animation.IsPlaying("juoksu")==false)
                {
                    SuperIskuTimer -= Time.deltaTime;
                    if(SuperIskuTimer>0)
                    {animation.Play("voimakas_isku"); storedData.SendMessage("ApplyDamage", SuperDamage * Time.deltaTime, SendMessageOptions.DontRequireReceiver);}
                    else if(SuperIskuTimer <=0) {_tila = Tila.move;}
                }
            }
        }

        // Leaving SuperIsku refills the 1-second blow timer and restores the divisor 22, so each
        // SuperIsku starts fresh.
        if(_tila!= Tila.SuperIsku)
        { SuperIskuTimer = 1f; vihun_nopeus = 22;}



        

         // BossDefeatedCounter reaches 1 only in dead, when BossDefeated is spawned; from then the
         // credits scene loads after 10 seconds.
         if (BossDefeatedCounter >=1)
        {
            NaytaBossDefeated = false;
            aloitaCreditsTimer = true;
        }

        if (aloitaCreditsTimer == true)
        {
             creditsTimer -= Time.deltaTime;
             if (creditsTimer <=0) {Application.LoadLevel("credits");}
        }


    }//update

    void toactive()
    {
        Debug.Log("Active!");

            _tila = Tila.move;
        
       
    }//toactive
    


    /// <summary>
    /// Stops all animation and, after 1.5 seconds summed over frames, returns to move; cTime2 is
    /// reset only on that exit, so further hits that set Stun again do not lengthen it.
    /// </summary>
    void stun(){
		animation.Stop();
		Debug.Log("Stun!");
        	if(stunCheck==true){
        		stunCheck=false;
        	}
        cTime2 += Time.deltaTime;
        if (cTime2 > 1.5f)
        {
            cTime2 = 0f;
            _tila = Tila.move;

        }
    }//stun
	

    /// <summary>
    /// Damage is sent every frame while striking, scaled by the frame time to 9 a second.
    /// </summary>
    void strike(){
        // Paused frames (timeScale 0) neither turn the boss nor deal damage.
        if(Time.timeScale != 0){
			if(animation.IsPlaying("isku")==false){
                animation.Stop();
            }
	        	transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
                animation.Play("isku");
                animation["isku"].speed = 2.5f;
                Debug.Log("Strike!");
                storedData.SendMessage("ApplyDamage", damage * Time.deltaTime, SendMessageOptions.DontRequireReceiver);

	           
        }
	}//strike
	

	/// <summary>
	/// Moves 1/vihun_nopeus units per 60th of a second while farther than maksimiEtaisyys, e.g. 1/22
	/// is about 0.045 units, whatever the frame rate.
	/// </summary>
	void tomove(){//Bossi lähestyy spawnipaikalta tuli triggeri pelin rajalle asti
		if(Time.timeScale != 0){
				   
				animation.Play("kavely");
                Debug.Log("move!");
                transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
                // maksimiEtaisyys is 2 until the first SuperIsku and 0.5 after it.
                if (valimatka > maksimiEtaisyys)
                {   //Vihu seuraa pelihahmoa niin kauan kuin etäisyys on suurempi kuin maksimietäisyys
                    transform.Translate(Vector3.forward / vihun_nopeus * Time.deltaTime * 60f, Space.Self);
                }
            			
        }
	}//move

    /// <summary>
    /// Returns to move once RisingTimeri is 0 or less; until then vihuNouseeYlos stays set.
    /// </summary>
    void rising()
    {
        Debug.Log("Rising!");
        vihuNouseeYlos = true;

        if (RisingTimeri <= 0) // Kun nousutimer loppuu, vihu aloittaa toimintansa (move)
        {
            vihuNouseeYlos = false;
            RisingTimeri = 0;
            _tila = Tila.move;
        }
    }//rising

    /// <summary>
    /// Setting VihuReunassa hands the running to Update, which moves the boss 10 units a second
    /// toward kohde. The checks below pass only once the boss stands exactly on kohde, as the snap
    /// within 0.1 units in Update makes it; they then fetch the object for randomReuna and face it.
    /// </summary>
    void runtoside()
    {
        
         //Bossihahmo etsii lähimmän runTosidekohdan  
            if(Time.timeScale != 0)
            {
            VihuReunassa=true;
            animation.Play("juoksu");
            
                    //Jos vihu on RunToSiden ja sen sijainti on sama kuin juoksukohde,
                    //vihu valitsee kohteen randomReunan arvon mukaan.
                    if(_tila==Tila.RunToSide && transform.position == kohde.position && randomReuna ==1) 
                    {
                        kohde = GameObject.Find("HenryBoss_Seina").transform;
                        transform.LookAt(new Vector3(kohde.position.x, 0, kohde.position.z));
                    }
                    else if(_tila==Tila.RunToSide && transform.position == kohde.position && randomReuna ==2)
                    {
                        kohde = GameObject.Find("HenryBoss_Seina2").transform;
                        transform.LookAt(new Vector3(kohde.position.x, 0, kohde.position.z));
                       
                    }
                     else if(_tila==Tila.RunToSide && transform.position == kohde.position && randomReuna ==3) 
                    {
                        kohde = GameObject.Find("HenryBoss_Seina2").transform;
                        transform.LookAt(new Vector3(kohde.position.x, 0, kohde.position.z));
                        
                    }
                    else if(_tila==Tila.RunToSide && transform.position == kohde.position && randomReuna ==4)
                    {
                        kohde = GameObject.Find("HenryBoss_Seina2").transform;
                        transform.LookAt(new Vector3(kohde.position.x, 0, kohde.position.z));
                        
                    }
            }
    }//runtoside

    /// <summary>
    /// vihuTiluttaa makes the first frame start the clip and animation and face the player, and
    /// keeps later frames from restarting them. Since tilulilu plays Once at 0.9 speed, Tilu lasts
    /// its clip length divided by 0.9, then SuperIsku begins.
    /// </summary>
    void tilu()
    {
        if(vihuTiluttaa== false)
        {
            vihuTiluttaa = true;
            if(audio.clip != tilulilu || audio.isPlaying==false)
            {audio.clip = tilulilu; audio.Play();}
            
            animation["tilulilu"].speed = 0.9f;
            animation.Play("tilulilu");

            transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
        }

        if(animation.IsPlaying("tilulilu")==false)
        {
            vihuTiluttaa = false;
            _tila = Tila.SuperIsku;
        }
    }//tilu

    /// <summary>
    /// Fires at most one bullet per burstDelay (0.1 s), up to 17. On the frame the count is 17 with
    /// no wait left, the count resets and vihuAmpuuViive becomes 2; firing resumes 0.1 s later,
    /// since the count is 0, and the 2 s only delay the next reset. E.g. entering with count 0:
    /// bullets at about 0 to 1.6 s, reset at 1.6 s, next round 1.7 to 3.3 s, next reset at 3.6 s.
    /// </summary>
    void dakka()
    {
        animation.Play("ampuminen");
        transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));

		int luotienmaara = 17;
        //Vihun ampuessa se luo FSM_HHBossGunPrefab-objektin vihun kohdalle.
		if(Time.time > lastFireTime + burstDelay && BossLuotiLaskuri < luotienmaara)
		{
			vihuAmpuu = true;
		    lastFireTime = Time.time;
		    Instantiate(FSM_HHBossGunPrefab, transform.position, transform.rotation);
		    BossLuotiLaskuri = BossLuotiLaskuri + 1;
		}

        // True on every frame until the second bullet, so the fire clip is set and restarted on
        // each of them; Update keeps it looping for the rest of Dakka.
        if(BossLuotiLaskuri ==1)
        { audio.clip = sarjatuli; audio.Play();}

     	if(BossLuotiLaskuri == luotienmaara && vihuAmpuuViive <= 0){
     		vihuAmpuu = false;
			BossLuotiLaskuri = 0;
			vihuAmpuuViive = 2; //Vihun ampumisen viive joka tuli
            vihuAmpuu=true;
		}

        //kun reunatimeri loppuu, palataan move-tilaan
        if(VihuReunassaTimeri <=0 )
        {VihuReunassa = false; _tila = Tila.move;}
        
		
        
    }//dakka

    /// <summary>
    /// Faces the player and closes in while farther than maksimiEtaisyys; the first step lowers
    /// that limit from 2 to 0.5 for good, which also changes tomove. The blow, its damage and the
    /// return to move happen in Update.
    /// </summary>
    void superisku()
    {
        transform.LookAt(new Vector3(playeri.position.x, 0, playeri.position.z));
            if (valimatka > maksimiEtaisyys)
            {   //Vihu seuraa pelihahmoa niin kauan kuin etäisyys on suurempi kuin maksimietäisyys
                  
               maksimiEtaisyys = 0.5f;

                transform.Translate(Vector3.forward / vihun_nopeus * Time.deltaTime * 60f, Space.Self);
            
            }

    }//superisku

/// <summary>
/// Replays kuolema each frame until vihuDeadTimer, lowered in Update, runs out 1.8 seconds after
/// death. The animation is then stopped and BossDefeated spawns once, guarded by
/// BossDefeatedCounter, whose rise to 1 starts the credits countdown in Update.
/// </summary>
void dead(){
		Debug.Log("Dead!");
		animation.Play("kuolema");

        if(vihuDeadTimer <=0)
        {
        	animation.Stop();
			if(curHp <= 0 && animation.IsPlaying("juoksu")==false)
            {
            	NaytaBossDefeated = true;
                Debug.Log("Tuhosit vihun!");
    			if(colliderissa==true)
    			Attack.enemiesOnTrigger--;
    		    
                if (NaytaBossDefeated == true && BossDefeatedCounter < 1)
                {
                    Instantiate(BossDefeated, new Vector3(580,4,5), new Quaternion(0,0,0,0));
                    Music.music = 4;
                    BossDefeatedCounter += 1;
                }

            }
        }
    }
    
    //vihun tila vaihdos
    public static void vaihdaTila (int tilavaihdos)
    {
        // 1 starts Dakka and 2 starts Tilu; any other value leaves the state as it was.
        if(tilavaihdos==1) {_tila = Tila.Dakka;}
        if(tilavaihdos==2)  {_tila = Tila.Tilu;}
    }

    /// <summary>
    /// The int overload excludes its upper bound, so this yields 1, 2 or 3.
    /// </summary>
    void RandomiReuna()
    {randomReuna =Random.RandomRange(1,4);}


   
 
   
    /// <summary>
    /// Lowers s by one frame's time and clamps at 0; e.g. 0.01 with a 0.016-second frame gives 0,
    /// not -0.006.
    /// </summary>
    float timer(float s){
		if(s>0){
			s-=Time.deltaTime;
		} if(s<=0){
			s = 0;
		}
		return s;
	}
		
    /// <summary>
    /// Sets heittoX/Z and knockbackX/Z for codes 1 to 8. Along one axis heitto is 4 and knockback
    /// 2, and diagonals use 3 and 1 on both axes, signed by direction; any other code keeps the
    /// previous values.
    /// </summary>
    void suunta(int s){
		if(s==1){
			heittoZ = 0;
            heittoX = - 4;
            knockbackZ = 0;
            knockbackX = - 2;
        }if(s==2){
        	heittoZ = 0;
        	heittoX = 4;
        	knockbackZ = 0;
        	knockbackX = 2;
        }if(s==3){
        	heittoZ = 4;
        	heittoX = 0;
        	knockbackZ = 2;
        	knockbackX = 0;
        }if(s==4){
        	heittoZ = -4;
        	heittoX = 0;
        	knockbackZ = -2;
        	knockbackX = 0;
        }if(s==5){
        	heittoZ = 3;
        	heittoX = 3;
        	knockbackZ = 1;
        	knockbackX = 1;
        }if(s==6){
        	heittoZ = -3;
        	heittoX = 3;
        	knockbackZ = -1;
        	knockbackX = 1;
        }if(s==7){
        	heittoZ = -3;
        	heittoX = -3;
        	knockbackZ = -1;
        	knockbackX = -1;
        }if(s==8){
        	heittoZ = 3;
        	heittoX = -3;
        	knockbackZ = 1;
        	knockbackX = -1;
        }
	}//suunta
	
    /// <summary>
    /// During Tilu a hit always costs 50 hp, whatever dmg is, and stuns the boss, ending the kohde
    /// run and clearing vihuTiluttaa so the next Tilu starts over; otherwise dmg is subtracted and
    /// the state kept.
    /// </summary>
    void iskuJ(int dmg){ //Tämä tapahtuu kun pelihahmon vasen käsi osuu vihuun
        if(_tila==Tila.Tilu)
        {curHp -= 50; _tila = Tila.Stun; VihuReunassa = false; vihuTiluttaa=false;}
        else{
		    curHp -= dmg;
        }
        Instantiate (this.hitParticle, lhand.position, transform.rotation); //Vihun iskuefekti kun se osuu Player_collideriin
        // Replacing audio.clip cuts off any fire or tilulilu clip that was playing.
        audio.clip = hit1;
        audio.Play();
		
    }
    
    /// <summary>
    /// As iskuJ, with the effect at the right hand and the second hit sound.
    /// </summary>
    void iskuJJ(int dmg){
        if(_tila==Tila.Tilu)
        {curHp -= 50; _tila = Tila.Stun; VihuReunassa = false; vihuTiluttaa=false;}
        else{
		    curHp -= dmg;
        }

        Instantiate (this.hitParticle, rhand.position, transform.rotation);
        audio.clip = hit2;
        audio.Play();
    }
    
    /// <summary>
    /// As iskuJ, but always ends in Stun; e.g. a hit during Strike halts it for 1.5 seconds.
    /// </summary>
    void iskuJJJ(int dmg){
        Debug.Log("Bossi JJJ");


        if(_tila==Tila.Tilu)
        {curHp -= 50; _tila = Tila.Stun; VihuReunassa = false; vihuTiluttaa=false;}
        else{
            curHp -= dmg;
        }

        Instantiate (this.hitParticle, lhand.position, transform.rotation);
        audio.clip = hit3;
        audio.Play();

        _tila = Tila.Stun;
    }

    /// <summary>
    /// As iskuJJJ, with the effect at the lleg position.
    /// </summary>
    void iskuJJK(int dmg){
        Debug.Log("Bossi JJK");
        if(_tila==Tila.Tilu)
        {curHp -= 50; _tila = Tila.Stun; VihuReunassa = false; vihuTiluttaa=false;}
        else{
        curHp -= dmg;}

        Instantiate (this.hitParticle, lleg.position, transform.rotation);
        audio.clip = hit3;
        audio.Play();

        _tila = Tila.Stun;
    }
    
	
    /// <summary>
    /// Lowers hp only: no Tilu rule, effect, sound or state change.
    /// </summary>
    void saha(int dmg){ //Vihu saa saha-aseilta dmg pisteitä
        curHp -= dmg;
    }
}//Luokka
