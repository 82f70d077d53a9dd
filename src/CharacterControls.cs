/*
 * Drives the player's movement each frame through a CharacterController. Keyboard keys and the
 * left stick pick one of eight facings, and each facing sets the rotation, a move vector, throw
 * and bash offsets and Camera.suunta. The class also toggles between fists and the carried weapon,
 * applies gravity, runs a short dash while bashBool is set, and counts down the maassa flag. Many
 * fields are public statics that Attack, PlayerHealth and Camera also read or write, so movement,
 * attack and death state are shared among them; maahan, bash and setWeapon set that state outside
 * the per-frame loop.
 */
using UnityEngine;

public class CharacterControls : MonoBehaviour {




	public float runSpeed = 8.0f;
	public float speed = 1.0f;
	public float jumpSpeed = 1.0f;
	public float gravity = 20.0f;
	public GameObject playerMesh;
	public GameObject LojuvaSaha;
	public GameObject SahaContainer;
    public GameObject HeitettavaSaha;
	private bool gamepaused;
    private bool isWeaponed;
	private int weaponInCarry;
	public static bool maassa = false;
	private float maassaTime = 0.0f;
	public GameObject enemy;
	private Vector3 moveDirection = Vector3.zero;
    private int x = 0;
    private int z = 0;
	private int suuntaMuuttuja = 0; // 1=vasen, 2=oikea, 3=ylös, 4=alas, 5=oikea-ylös, 6=oikea-alas, 7=vasen-alas, 8=vasen-ylös
	/// <summary>
	/// While true, direction input is ignored and Update moves the player along the dash from
	/// startPos to endPos.
	/// </summary>
	public static bool bashBool = false;
	public static float bashTime = 0f;
	private Vector3 startPos;
	private Vector3 endPos;
	/// <summary>
	/// Dash offsets are set only by the four straight directions; diagonal input leaves the last
	/// straight values in place.
	/// </summary>
	public static int bashX=0;
	public static int bashZ=0;
	private GameObject ase;
    /// <summary>
    /// Throw offsets per facing: 15 on one axis for straight directions, 7 on each axis for
    /// diagonals.
    /// </summary>
    public static int heittoX=0;
    public static int heittoZ=0;
    /// <summary>
    /// Stick direction flags, rebuilt every frame from the joystick axes with a 0.1 dead zone and
    /// exposed as public statics.
    /// </summary>
    public static bool left = false;
    public static bool right = false;
    public static bool up = false;
    public static bool down = false;
	private bool moves = false;
    

	
    void Start () {
		enemy = GameObject.FindWithTag("Enemy");
        isWeaponed = false;
	}
	
	void Update() {
        // Skipped entirely while time is frozen, which PlayerHealth does when the pause menu
        // opens.
        if (Time.timeScale != 0) {

            if (Input.GetAxis("JoystickVasenHorizontal") > 0.1)
            {
                left = true;
                right = false;
            }
            else if (Input.GetAxis("JoystickVasenHorizontal") < -0.1)
            {
                right = true;
                left = false;
            }
            else
            {
                right = false;
                left = false;
            }

            if (Input.GetAxis("JoystickVasenVertical") > 0.1)
            {
                up = true;
                down = false;
            }
            else if (Input.GetAxis("JoystickVasenVertical") < -0.1)
            {
                up = false;
                down = true;
            }
            else
            {
                up = false;
                down = false;
            }


            // Refreshed every frame from the bought weapon, so a value set by setWeapon lasts only
            // until the next Update.
            weaponInCarry = PlayerHealth.boughtweapon;
            CharacterController controller = GetComponent<CharacterController>();
		
		    // Input is read when grounded or when not knocked down, and never during Attack's
		    // dontTurn or gotosuper or when dead. If this gate fails, moveDirection keeps last
		    // frame's vector.
		    if ((controller.isGrounded && !Attack.dontTurn && !Attack.gotosuper && !PlayerHealth.dead) || (!maassa && !Attack.dontTurn && !Attack.gotosuper && !PlayerHealth.dead)) {


			    moveDirection = Vector3.zero;
			    moveDirection = transform.TransformDirection(moveDirection);
                // Diagonal pairs are tested before single keys so that W plus D faces 45 degrees
                // instead of being caught by the W branch.
                if ((Input.GetKey("w") && Input.GetKey("d") && !bashBool) || ((Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.RightArrow) && !bashBool) || (up && right && !bashBool))) {
			        transform.rotation = Quaternion.Euler(0f,45f,0f);
			        moveDirection = new Vector3(1f, 0f, 1f);
			        suuntaMuuttuja = 5;
				    heittoX = 7;
				    heittoZ = 7;
					moves = true;
					Camera.suunta = 2;
                } else if ((Input.GetKey("s") && Input.GetKey("d") && !bashBool) || ((Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.RightArrow) && !bashBool) || (down && right && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,135f,0f);
				    moveDirection = new Vector3(1f, 0f, -1f);
				    suuntaMuuttuja = 6;
				    heittoX = 7;
				    heittoZ = -7;
					moves = true;
					Camera.suunta = 2;
			    } else if ((Input.GetKey("s") && Input.GetKey("a") && !bashBool) || ((Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) && !bashBool) || (down && left && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,225f,0f);
				    moveDirection = new Vector3(-1f, 0f, -1f);
				    suuntaMuuttuja = 7;
				    heittoX = -7;
				    heittoZ = -7;
					moves = true;
					Camera.suunta = -2;
			    } else if ((Input.GetKey("w") && Input.GetKey("a") && !bashBool) || ((Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.LeftArrow) && !bashBool) || (up && left && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,315f,0f);
				    moveDirection = new Vector3(-1f, 0f, 1f);
				    suuntaMuuttuja = 8;
				    heittoX = -7;
				    heittoZ = 7;
					moves = true;
					Camera.suunta = -2;
                } else if ((Input.GetKey("a") && !bashBool) || ((Input.GetKey(KeyCode.LeftArrow) && !bashBool) || (left && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,-90f,0f);
				    moveDirection = -Vector3.right;
				    suuntaMuuttuja = 1;
				    bashX = -4;
				    bashZ = 0;
				    heittoX = -15;
				    heittoZ = 0;
					moves = true;
					Camera.suunta = -2;
                } else if ((Input.GetKey("d") && !bashBool) || ((Input.GetKey(KeyCode.RightArrow) && !bashBool) || (right && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,90f,0f);
				    moveDirection = Vector3.right;
				    suuntaMuuttuja = 2;
				    bashX = 4;
				    bashZ = 0;
				    heittoX = 15;
				    heittoZ = 0;
					moves = true;
					Camera.suunta = 2;
                } else if ((Input.GetKey("w") && !bashBool) || ((Input.GetKey(KeyCode.UpArrow) && !bashBool) || (up && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,360f,0f);
				    moveDirection = Vector3.forward;
				    suuntaMuuttuja = 3;
				    bashX = 0;
				    bashZ = 4;
				    heittoX = 0;
				    heittoZ = 15;
					moves = true;
					Camera.suunta = 0;
                } else if ((Input.GetKey("s") && !bashBool) || ((Input.GetKey(KeyCode.DownArrow) && !bashBool) || (down && !bashBool))) {
				    transform.rotation = Quaternion.Euler(0f,180f,0f);
                    moveDirection = -Vector3.forward;
				    suuntaMuuttuja = 4;
				    bashX = 0;
				    bashZ = -4;
				    heittoX = 0;
				    heittoZ = -15;
					moves = true;
					Camera.suunta = 0;
			    } else {
					moves = false;
			    }

				// A nonzero Attack.kiinniCheck or death zeroes movement. Otherwise, with the
				// default runSpeed of 8, straight moves run at 8 and diagonals at about 11.3,
				// because (1,0,1) has length 1.41.
				if (Attack.kiinniCheck != 0 || PlayerHealth.dead) {
					moveDirection *= 0;
				} else {
                    moveDirection *= runSpeed;
				}

				// Disarming needs the player standing still with Attack.isMoving false. It
				// switches Attack to fists (1) and tells gui_weapon to show slot 0.
				if (((Input.GetKeyDown(KeyCode.N) && isWeaponed && !Attack.isMoving && !moves) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && isWeaponed && !Attack.isMoving && !moves) {
                    isWeaponed = false;
                    Attack.whichWeapon = 1; //Aseettomana nyrkit käteen
                    Debug.Log("Vaihdoit nyrkkeihin");
                    GameObject.Find("gui_weapon").SendMessage("changeWeapon", 0, SendMessageOptions.DontRequireReceiver);
                } else if ((Input.GetKeyDown(KeyCode.N) && !moves && !isWeaponed) || Input.GetKeyDown(KeyCode.Joystick1Button3)) {
					if (!isWeaponed && !moves) {
                        isWeaponed = true;
					    if (weaponInCarry > 0) {
                            Attack.whichWeapon = weaponInCarry; //tarkistetaan aseen tyyppi ja otetaan oikea heittokoodi käyttöön
                            switch (weaponInCarry) {
                                case 1:
                                    break;
                                case 2:
                                    GameObject.Find("gui_weapon").SendMessage("changeWeapon", 1, SendMessageOptions.DontRequireReceiver);
                                    break;
                            }
                        Debug.Log("Vaihdoit aseen käteen"); 
					    }
				    }
                }
		    }
		    // Gravity is subtracted as a speed: Move scales it by deltaTime, so the default 20
		    // becomes a fall of about 0.33 units per frame at 60 fps.
		    moveDirection.y -= gravity;
		    if (bashBool) {
				// A bashTime of zero marks the first dash frame, where the start and end points
				// are captured once.
				if (bashTime == 0f) {
					startPos = GameObject.FindWithTag("Player").transform.position;
					endPos = new Vector3(startPos.x+bashX, startPos.y, startPos.z+bashZ);
				}
				bashTime += Time.deltaTime;
				// Lerp clamps its factor, so with bashTime times 4 the player reaches endPos after
				// 0.25 s and stays there until 0.7 s, when the dash ends. The transform is set
				// directly, so controller.Move collision handling does not apply.
				GameObject.FindWithTag("Player").transform.position = Vector3.Lerp (startPos, endPos, bashTime * 4f);

				if (bashTime > 0.7f) {
                    bashTime = 0f;
					bashBool = false;
				}
		    } else if (Attack.dontMove || PlayerHealth.dead) {
				moveDirection *= 0;
			} else {
		        controller.Move( moveDirection * Time.deltaTime );
		    }

		// maassa clears once the time given to maahan has run out.
		maassaTime = timer(maassaTime);
		if (maassaTime == 0f) {
			maassa = false;
		}
        }
	}
	
	void OnTriggerStay(Collider other) {
	
	}

	/// <summary>
	/// Drops the current weapon before taking the new one: carrying type 2 spawns LojuvaSaha at the
	/// player's position and rotation, while type 1 drops nothing.
	/// </summary>
	void setWeapon(int wpn) {
        
		switch(weaponInCarry) {
        case 1: 
            break;
        case 2:
			Instantiate(LojuvaSaha, transform.position, transform.rotation);
            break;
        }
		
        weaponInCarry = wpn;
			
	} 
	
	/// <summary>
	/// Marks the player as down and starts the countdown; while maassa is true and the controller
	/// is airborne, Update ignores movement input.
	/// </summary>
	void maahan(float s) {
		maassa = true;
		maassaTime = s;
	}
	
	/// <summary>
	/// Only 1 starts a dash and other values are ignored. A dash already running is not restarted,
	/// because bashTime is left as is.
	/// </summary>
	void bash(int s) {
		if (s == 1) {
			bashBool = true;
		}
	}

	/// <summary>
	/// Counts s down by the frame time and floors it at zero, so 0.01 with a 0.016 s frame returns
	/// 0 rather than a negative value.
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
}
