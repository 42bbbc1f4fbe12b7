/*
 * Moves an AI car without physics by rotating and translating its transform, turning at trigger
 * markers and stopping when something is in its path. FixedUpdate does nothing while saves.Pause
 * is set. Otherwise it steps the car and, every 21 steps, starts CheckCollision, which sets or
 * clears Crashed from the positions of the player, the trailer and other "AI"-tagged cars.
 * OnTriggerEnter sets dirNum and Turning from the marker's name, and FixedUpdate applies the turn
 * until about 90 degrees have been added.
 */
using UnityEngine;
using System.Collections;

public class CarAI_Basic : MonoBehaviour {
	public Save_score saves;
	
	float h;
	float v;
	public Vector3 Target;
	[HideInInspector]
	public float dirNum;
	
	public GameObject WaypointList;
	public int WaypointNumber;
	float RespawnTimer;
	float StopTimer;
	public float Speed = 5;
	public float MaxSpeed = 10;
	public float TurnSpeed = 45;
	public bool Crashed;
	[HideInInspector]
	public bool Turning;
	[HideInInspector]
	public float TurnedAmmount;
	[HideInInspector]
	public bool TakeWP;
	float TakeWPTimer;
	public int CarID = 1;
	
	public bool SearchForList = true;
	
	public int WaitingTimeAfterCrash = 2;
	
	GameObject Trailer;
	int distim;
	MainCarScript MCS;
	
	void Start () {
		Trailer = GameObject.Find ("Trailer_1");
		MCS = GameObject.Find ("Car").GetComponent <MainCarScript> ();
		
		GameSettings = GameObject.Find ("GAME_SETTINGS");
		// Collected once at Start, so cars tagged later are not checked; each one is expected to
		// carry a CarAI_Basic.
		AIcars = GameObject.FindGameObjectsWithTag ("AI");
	}
	
	[HideInInspector]
	public Vector3 tmp;

	void FixedUpdate () {
		if (!saves.Pause) {
			if (MCS == null) {
				MCS = GameObject.Find ("Car").GetComponent <MainCarScript> ();
			}
			
			// distim counts physics steps and resets when it passes 20, so a check starts on every
			// 21st step.
			distim ++;
			if (distim > 20) {
				distim = 0;
				StartCoroutine (CheckCollision ());
			}
			
			
			if (!Crashed) {
				if (!Crashed) {
					if (TakeWP == false) {
						// Once a marker has been taken, TakeWP stays false for one second, so
						// further markers are ignored during that time.
						TakeWPTimer += Time.deltaTime;
						if (TakeWPTimer > 1) {
							TakeWPTimer = 0;
							TakeWP = true;
						}
					}
					
					Vector3 targetDir = Target - transform.position;
					
					float add = 1 * Speed * Time.deltaTime;
					float addRot = dirNum * TurnSpeed * Time.deltaTime * 1;
					
					tmp = transform.rotation.eulerAngles;
					// For example, with TurnSpeed 45 and a 0.02 step the car turns 0.9 degrees per
					// step. Past 86 degrees this drops to 0.225, and the turn ends once the total
					// passes 89.8.
					if (TurnedAmmount > 86 || TurnedAmmount < -86) {
						addRot /= 4;
					}
					tmp.y = transform.rotation.eulerAngles.y + addRot;
					if (!Crashed) {
						transform.eulerAngles = tmp;
						// The car travels along its local back direction, which is why
						// CheckCollision treats a dot near -1 with forward as lying ahead.
						transform.Translate (Vector3.back * add);
					}
					
					if (Turning == true) {
						TurnedAmmount += addRot;
						if (TurnedAmmount > 89.8f || TurnedAmmount < -89.8f) {
							TurnedAmmount = 0;
							dirNum = 0;
							Turning = false;
						}
					}
				}
			}
		}
	}
	
	Vector3 diff;
	float curDistance;
	
	/// <summary>
	/// Spreads its work over frames with yield return null. Crashed keeps its value until a later
	/// run finds nothing in the way and clears it.
	/// </summary>
	IEnumerator CheckCollision () {
		bool iscrash = false;
		
		float curDistance = 0;
		if (MCS.OnFoot) {
			curDistance = Vector3.Distance (transform.position, MCS.TempCharacter.transform.position);
		} else {
			curDistance = Vector3.Distance (transform.position, MCS.TempCar.transform.position);
		}
		yield return null;
		int n = 200;
		if (MCS.CarMode == 2) {
			n = 700;
		}
		if (curDistance < 7) {
			Vector3 toTarget = Vector3.zero;
			if (MCS.OnFoot) {
				toTarget = (MCS.TempCharacter.transform.position - transform.position).normalized;
			} else {
				toTarget = (MCS.TempCar.transform.position - transform.position).normalized;
			}
			yield return null;
			float dot = Vector3.Dot (toTarget, transform.forward);
			// The dot of unit vectors never drops below -1, so this passes within about 37 degrees
			// of the back direction. Other AI cars must be within about 18 degrees (dot below
			// -0.95) and closer than 8 units.
			if ((dot < -0.8f && dot > -1.2f)) {
				Crashed = true;
				iscrash = true;
			}
			yield return null;
		}
		yield return null;
		if (MCS.HasTruck) {
			if (Trailer != null) {
				distim = 0;
				curDistance = Vector3.Distance (transform.position, Trailer.transform.position);
				yield return null;
				if (curDistance < 7) {
					Vector3 toTarget = (Trailer.transform.position - transform.position).normalized;
					yield return null;
					float dot = Vector3.Dot (toTarget, transform.forward);
					if ((dot < -0.8f && dot > -1.2f)) {
						Crashed = true;
						iscrash = true;
					}
				}
			} else {
				Trailer = GameObject.Find ("Trailer_1");
			}
		}
		yield return null;
		for (int i = 0; i < AIcars.Length; i ++) {
			// Every car sharing this car's CarID is skipped, including this car itself.
			if (CarID != AIcars [i].GetComponent <CarAI_Basic> ().CarID) {
				
				
				Vector3 toTarget = (AIcars [i].transform.position - transform.position).normalized;
				float dot = Vector3.Dot (toTarget, transform.forward);
				if ((dot < -0.95f && dot > -1.05f) && Vector3.Distance (transform.position, AIcars [i].transform.position) < 8) {
					Crashed = true;
					iscrash = true;
					break;
				}
			}
			yield return null;
		}
		
		if (!iscrash) {
			Crashed = false;
		}
	}
	
	GameObject GameSettings;
	
	void OnTriggerEnter (Collider other) {
		if (TakeWP == true) {
			if (other.name == "WP_RF") {
				// Random.Range with int arguments excludes the upper bound, so a is 0 or 1, an
				// even choice between turning with dirNum 1 and going straight.
				int a = Random.Range(0,2);
				if (a == 1) {
					Turning = true;
					dirNum = 1;
				} else {
					Turning = false;
					dirNum = 0;
				}
				TakeWP = false;
			}else if (other.name == "WP_TR") {
				Turning = true;
				dirNum = 1;
				TakeWP = false;
			}else if (other.name == "WP_TL") {
				Turning = true;
				dirNum = -1;
				TakeWP = false;
			}else if (other.name == "WP_GF") {
				Turning = false;
				dirNum = 0;
				TakeWP = false;
			}
			
		}
	}
	GameObject[] AIcars;
}
