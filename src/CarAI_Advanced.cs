/*
 * Steers a physics car along a numbered chain of waypoints through its four WheelColliders. Start
 * adds a Rigidbody, can find the waypoint parent from the digit ending the object's name, and
 * picks the first target. FixedUpdate then applies torque and a three-way steering value from
 * AngleDir and advances the target within 4 units. It also teleports the car onto its target after
 * 3 seconds below 0.5 speed.
 */
using UnityEngine;

public class CarAI_Advanced : MonoBehaviour {
	public Transform Target;
	public float dirNum;
	
	float BrakePower;
	float EngineRPM;
	public float steeringSharpness = 24;
	public float EngineTorque = 30;
	float MaxEngineRPM = 30;
	float MinEngineRPM = 10;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	
	public GameObject WaypointList;
	public int WaypointNumber;
	float RespawnTimer;
	float StopTimer;
	public bool Crashed;
	
	public int CarID = 1;
	
	public bool SearchForList = true;
	
	public int WaitingTimeAfterCrash = 2;
	
	void Start () {
		Debug.LogError ("CarAI_Advanced is OUTDATED, please use CarAI_Basic or update this script.");
		gameObject.AddComponent<Rigidbody> ();
		FrontLeftWheel.enabled = true;
		FrontRightWheel.enabled = true;
		RearLeftWheel.enabled = true;
		RearRightWheel.enabled = true;
		if (SearchForList) {
			GetWaypointList ();
		}
		
		GetNextWaypoint ();
	}
	
	void FixedUpdate () {
		//Check if it's stucked
		if (rigidbody.velocity.magnitude < 0.5f) {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so this sums the seconds
			// spent nearly still.
			RespawnTimer += 1 * Time.deltaTime;
			if (RespawnTimer > 3) {
				RespawnTimer = 0;
				transform.position = Target.position;
				// The yaw is set to the waypoint's yaw minus 90 degrees.
				transform.rotation = Quaternion.Euler (0, Target.eulerAngles.y-90, 0);
			}
		} else {
			RespawnTimer = 0;
		}
		
		//Wait after crash
		if (Crashed) {
			StopTimer += 1 * Time.deltaTime;
			if (StopTimer > WaitingTimeAfterCrash) {
				StopTimer = 0;
				Crashed = false;
			}
		}
		
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay (transform.position, fwd*10, Color.green);
		
		Vector3 targetDir = Target.position - transform.position;
       	dirNum = AngleDir(transform.forward, targetDir, transform.up);

		if (!Crashed) {
			FrontLeftWheel.motorTorque = EngineTorque * 1;
			FrontRightWheel.motorTorque = EngineTorque * 1;
			RearLeftWheel.brakeTorque = BrakePower;
			RearRightWheel.brakeTorque = BrakePower;
			
			FrontLeftWheel.steerAngle = steeringSharpness * dirNum;
			FrontRightWheel.steerAngle = steeringSharpness * dirNum;
		} else {
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
		}
		
		float dist = Vector3.Distance(transform.position, Target.position);
		
		if (dist < 4) {
			GetNextWaypoint();
		}
	}
	
	/// <summary>
	/// The component of the cross product along up is signed by the side the target lies on and
	/// scaled by the unnormalized targetDir. For example, a target 10 units away and 10 degrees to
	/// the right gives about 1.74, which is above 0.8, so the result is 1. Farther targets
	/// therefore trigger a turn at smaller angles.
	/// </summary>
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		
		float min = 0.8f;
		if (dir > min) {
			return 1;
		} else if (dir < -min) {
			return -1;
		} else {
			return 0;
		}
	}
	
	/// <summary>
	/// Waypoint numbers are 1-based and wrap to 1 after the child count. If no child is named
	/// "AI_Waypoint_" plus the number, Target stays unchanged.
	/// </summary>
	public void GetNextWaypoint () {
		WaypointNumber += 1;
		if (WaypointNumber > WaypointList.transform.childCount) {
			WaypointNumber = 1;
		}
		
		for (int i = 0; i < WaypointList.transform.childCount; i++) {
			if (WaypointList.transform.GetChild (i).name == "AI_Waypoint_" + WaypointNumber) {
				Target = WaypointList.transform.GetChild (i).transform;
			}
		}
	}
	
	public void GetWaypointList () {
		// Only the last character of the name is parsed, so the name must end in one digit or
		// int.Parse throws.
		CarID = int.Parse (transform.name.Substring (transform.name.Length - 1));
		WaypointList = GameObject.Find ("AI_Waypoints_AI_" + CarID);
	}
}
