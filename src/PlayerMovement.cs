/*
 * Drives the on-foot player and reacts to trigger checkpoints. OnTriggerEnter picks up packages,
 * opens building menus, enters the garage or casino, or sets a pending mission start or finish
 * flag; OnTriggerExit clears those flags. While saves.Pause is false, Update counts time for a
 * pending flag and, after more than a second, sets up or finishes the mission on MCS. It then
 * turns the camera rig and player with the joystick's x axis, moves along the player's facing with
 * its y axis, and picks an animation. Start must find the named scene objects before Update runs.
 */
using UnityEngine;

[RequireComponent(typeof (CharacterController))]
public class PlayerMovement : MonoBehaviour {
	
	/// <summary>
	/// Shared state object: its Pause flag gates all of Update, and it receives the ID of a
	/// building the player enters.
	/// </summary>
	public Save_score saves;
	
	// Public
	private float MovementSpeed = 4.0F;
	[HideInInspector] public Joystick moveJoystick;
	public AreaManager AM;
	public GameObject Character;
	
	// Private
	private Transform thisTransform;
	private CharacterController character;
    private Vector3 velocity;
	/// <summary>
	/// Mission state lives on this car component; the trigger handlers and Update read and write
	/// its mission flags.
	/// </summary>
	[HideInInspector] public MainCarScript MCS;
	private GameObject Pivot1;
	private GameObject Pivot2;
	/// <summary>
	/// Its yaw is turned by the joystick's x axis, and the player's yaw is copied from it.
	/// </summary>
	private GameObject CamRig;
	/// <summary>
	/// Pending actions, set on entering a mission checkpoint and cleared on leaving it; Update
	/// turns one into a mission start or finish once FinishTimer passes one second.
	/// </summary>
	private bool StartMission1Now = false;
	private bool StartMission2Now = false;
	/// <summary>
	/// One timer shared by all three pending actions; it counts unpaused seconds spent inside the
	/// checkpoint.
	/// </summary>
	private float FinishTimer = 0f;
	private bool FinishingMissionNow = false;
	
	
	// At start, assign gameobject components
	void Start() {
	    // Every lookup is by scene object name, so Car, Car Camera Rig1 with its nested Pivot
	    // children, and Single Joystick must exist when Start runs, or these chained calls throw.
	    AM = GameObject.Find("Car").GetComponent<AreaManager>();
	    MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
	    Pivot1 = GameObject.Find("Car Camera Rig1").transform.Find("Pivot").gameObject;
	    Pivot2 = GameObject.Find("Car Camera Rig1").transform.Find("Pivot").transform.Find("Pivot").gameObject;
	    CamRig = GameObject.Find("Car Camera Rig1");
	    moveJoystick = GameObject.Find("Single Joystick").GetComponent<Joystick>();
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
	}
	
	
	// Dissable movemente to prevent movement while dead
	void OnEndGame() {
		enabled = false;
	}
	
	
	public void EnterGarage () {
		AM.SaveDayTimer();
			
		// Stores 1 under LoadSceneNumber in PlayerPrefs, which keeps it across the load, then asks
		// the loading screen to open with argument 2.
		PlayerPrefs.SetInt("LoadSceneNumber", 1);
		
		GameObject Loader = GameObject.Find( "NGUI_LoadingUP" );
		Loader.GetComponent<LoadingScreen>().OpenClose(2);
	}
	
	
	// Leaving a mission checkpoint cancels the pending mission start or finish
	void OnTriggerExit (Collider other) {
            // Leaving either checkpoint resets all three flags and the timer, so a start or finish
            // fires only if the player stays inside for more than a second.
            if (other.name == "StartMission_1" || other.name == "StartMission_2") {
				StartMission1Now = false;
				StartMission2Now = false;
				FinishingMissionNow = false;
				FinishTimer = 0;
            }
    }
	
	
	// Enter checkpoint triggered when player not enters vehicle yet	  
	void OnTriggerEnter (Collider other) {
		// Matches only objects with Unity's "(Clone)" suffix, that is, spawned package instances.
		if(other.name == "Package_1(Clone)"
			|| other.name == "Package_2(Clone)"
			|| other.name == "Package_3(Clone)"
			|| other.name == "Package_4(Clone)"
		){
			Destroy(other.gameObject);

			MCS.HasPackage = true;
			MCS.EnableMissionFinish();
			GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.SetActive(true);
			GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.transform.Find("InfoLabel").GetComponent<UILabel>().text = "Good job! Now go towards the dollar sign to get paid!";
			GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
		}
		
        if (other.name == "StartMission_1") {
			// With no mission taken, the checkpoint queues a start of its own mission type;
			// otherwise it queues a finish of the current mission, whatever its type.
			if(!MCS.MissionTaken) {
				StartMission1Now = true;
			} else {
				FinishingMissionNow = true;
			}
        }
		
        if (other.name == "StartMission_2") {
			if(!MCS.MissionTaken) {
				StartMission2Now = true;
			} else {
				FinishingMissionNow = true;
			}
        }

		if (other.name == "EnterBuildingCollider") {
			// The trigger is a child of the building, so the data comes from the parent's
			// AreaBuildingScript; OwnedByFamily equal to 1 opens the building menu, and any other
			// value opens the attack menu.
			saves.CurrentBuildingID = other.transform.parent.GetComponent<AreaBuildingScript>().Building_ID;
			if(other.transform.parent.GetComponent<AreaBuildingScript>().OwnedByFamily == 1) {
				GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().BuildingMenu.GetComponent<BuildingMenu>().OpenMenu();
			} else {
				GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().AttackMenu.GetComponent<AttackMenu>().OpenMenu();
			}
        }
		
        if (other.name == "StartMission_3") {
			
        }
		if (other.name == "parking_spot_GarageEnter") {
			EnterGarage();
		}
		
		
		if (other.name == "parking_spot_CasinoEnter") {
			GameObject.Find("Car").GetComponent<MainCarScript>().NGUI_CasinoScreen.SetActive(true);
			GameObject.Find("WheelOfFortune").GetComponent<WheelOfFortune>().CheckForSpin();
			
			// Pauses play through the shared flag and freezes this object's Rigidbody, which must
			// exist on the same object.
			saves.Pause = true;
			
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
	
	
	/// <summary>
	/// Adds dots as thousands separators at fixed positions chosen by string length. For example,
	/// 1234567 has 7 digits, so a dot goes in at index 1 (1.234567) and then at index 5
	/// (1.234.567). Strings shorter than 4 or longer than 9 characters come back unchanged.
	/// </summary>
	private string TurnIntToString(int Number){
		string NumberInString = Number.ToString();
		if(NumberInString.Length == 4){
			NumberInString = NumberInString.Insert( 1, "." );
		}else if(NumberInString.Length == 5){
			NumberInString = NumberInString.Insert( 2, "." );
		}else if(NumberInString.Length == 6){
			NumberInString = NumberInString.Insert( 3, "." );
		}else if(NumberInString.Length == 7){
			NumberInString = NumberInString.Insert( 1, "." );
			NumberInString = NumberInString.Insert( 5, "." );
		}else if(NumberInString.Length == 8){
			NumberInString = NumberInString.Insert( 2, "." );
			NumberInString = NumberInString.Insert( 6, "." );
		}else if(NumberInString.Length == 9){
			NumberInString = NumberInString.Insert( 3, "." );
			NumberInString = NumberInString.Insert( 7, "." );
		}
		
		return NumberInString;
	}
	
	// Update is called once per frame
	void Update () {
		// While paused, only the Idle fallback below runs, so the mission timers stop counting
		// too.
		if(!saves.Pause) {
			if (StartMission1Now) {
				FinishTimer += Time.deltaTime;
				// Strictly more than one second: at 60 fps this takes about 61 frames inside the
				// checkpoint.
				if(FinishTimer > 1) {
					FinishTimer = 0;
					StartMission1Now = false;
					
					// Resets the car's mission state and sets the type before disabling the other
					// missions and spawning this mission's target.
					MCS.MissionCarInRange = false;
					MCS.HasPackage = false;
					MCS.MissionTaken = true;
					MCS.CurrentMissionType = 1;
					MCS.MissionFinishSet = false;
					
					MCS.DisableAllMissions();
					MCS.SpawnPackage();
					
					GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.SetActive(true);
					GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.transform.Find("InfoLabel").GetComponent<UILabel>().text = "New mission! Go towards the package indicator to reach the package!";
					GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
					
					// Pausing after the info panel opens stops Update from moving the player until
					// something clears saves.Pause.
					saves.Pause = true;
				}
			}
			
			if (StartMission2Now) {
				FinishTimer += Time.deltaTime;
				if(FinishTimer > 1) {
					FinishTimer = 0;
					StartMission2Now = false;
					
					MCS.MissionCarInRange = false;
					MCS.HasPackage = false;
					MCS.MissionTaken = true;
					MCS.CurrentMissionType = 2;
					MCS.MissionFinishSet = false;
					
					MCS.DisableAllMissions();
					MCS.SpawnDrivableCar(1, 1, 21, true);
					
					GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.SetActive(true);
					GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.transform.Find("InfoLabel").GetComponent<UILabel>().text = "New mission! Go towards the car indicator to find the car!";
					GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
					
					saves.Pause = true;
				}
			}
			
			if (FinishingMissionNow) {
				FinishTimer += Time.deltaTime;
				if(FinishTimer > 1) {
					FinishingMissionNow = false;
					FinishTimer = 0;
					// A finish does not pause; the payout is handed to MCS.FinishMission.
					MCS.FinishMission();
				}
			}
			
			
			
			
			// Only the y axis drives translation: local forward or back is turned into world space
			// and normalized, and the size is reapplied below from the deflection. A zero y leaves
			// a zero vector, so the player does not move.
			Vector3 Movement = thisTransform.TransformDirection(new Vector3(0, 0, moveJoystick.JoystickNormals.y));
			Movement.Normalize();
			
			// While MCS.Picklocking is true, the player neither turns, moves nor changes
			// animation.
			if(!MCS.Picklocking) {
				
				if(moveJoystick.JoystickNormals != Vector2.zero) {
	                // Adds x times 200 degrees per second to the rig's yaw. For example, x = 1 at
	                // deltaTime 0.02 turns 4 degrees this frame. The player then takes the same
	                // yaw, so forward follows the camera.
	                CamRig.transform.eulerAngles = new Vector3(CamRig.transform.eulerAngles.x, CamRig.transform.eulerAngles.y + moveJoystick.JoystickNormals.x * 2 * Time.deltaTime * 100 , CamRig.transform.eulerAngles.z);
					transform.eulerAngles = new Vector3(transform.eulerAngles.x, CamRig.transform.eulerAngles.y, transform.eulerAngles.z);
				}
					
				// Speed scales with the larger axis deflection. For example, x = 0.8 and y = 0.3
				// moves forward at 4 × 0.8 = 3.2.
				Vector2 Deflection = new Vector2(Mathf.Abs(moveJoystick.JoystickNormals.x), Mathf.Abs(moveJoystick.JoystickNormals.y));
				
				if(Deflection.y > Deflection.x) {
					if(moveJoystick.JoystickNormals.y > 0f) {
						Movement *= MovementSpeed * Deflection.y;
					} else {
						Movement *= MovementSpeed * Deflection.y;
					}
				} else {
					Movement *= MovementSpeed * Deflection.x;
				}
				
				// Gravity is added after speed scaling and both are scaled by deltaTime, so the
				// fall rate is constant rather than accelerating; CharacterController.Move applies
				// no gravity on its own.
				Movement += Physics.gravity;
				Movement *= Time.deltaTime;
				
				character.Move (Movement);

				if (character.isGrounded)
					velocity = Vector3.zero;

				// A centered stick gives Idle, both axes within ±0.5 give Walk, and anything else
				// gives Run; MovementSpeed changes only on a clip switch.
				if(moveJoystick.JoystickNormals.x == 0 && moveJoystick.JoystickNormals.y == 0 || moveJoystick.JoystickNormals.x < -2 && moveJoystick.JoystickNormals.y > 2) {
					if(!Character.GetComponent<Animation>().IsPlaying("Idle")) {
						Character.GetComponent<Animation>().Play("Idle");
						Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					}
				}else if(moveJoystick.JoystickNormals.x < 0.5f && moveJoystick.JoystickNormals.x > -0.5f && moveJoystick.JoystickNormals.y < 0.5f && moveJoystick.JoystickNormals.y > -0.5f) {
					if(!Character.GetComponent<Animation>().IsPlaying("Walk")) {
						MovementSpeed = 2.5f;
						Character.GetComponent<Animation>().Play("Walk");
						Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					}
				} else {
					if(!Character.GetComponent<Animation>().IsPlaying("Run")) {
						MovementSpeed = 4f;
						Character.GetComponent<Animation>().Play("Run");
						Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					}
				}
			}
		} else {
			// While paused, the character falls back to a looping Idle, if it is set.
			if(Character != null && !Character.GetComponent<Animation>().IsPlaying("Idle")) {
				Character.GetComponent<Animation>().Play("Idle");
				Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}
		}
	}
}
