using UnityEngine;

/// <summary>
/// Mission state of the player. Mission 1 fetches a package, mission 2 finds a car; either is then
/// finished at a finish point from MissionsParticleList. There is no driving: the player stays on
/// foot.
/// </summary>
public class MainCarScript : MonoBehaviour {
	public Save_score saves;
	
	public bool InJail;
	public bool Picklocking;
	public bool MissionTaken;
	public bool HasPackage;
	public bool DrivingMissionCar;
	public bool OnFoot = true;
	public bool MissionCarInRange;
	public bool HasTruck;
	public bool MissionFinishSet;
	
	public GameObject MissionCar;
	public GameObject PlayerCar;
	public GameObject TempCharacter;
	public GameObject TempCar;
	public GameObject NGUI_CasinoScreen;
	public GameObject MissionCarPrefab;
	
	public int CurrentMissionType;
	public int MissionFinish;
	public int CarMode;
	public int MissionReward = 1000;
	
	/// <summary>
	/// Finish points: inactive triggers named "StartMission_1".
	/// </summary>
	public GameObject[] MissionsParticleList;
	/// <summary>
	/// The mission start triggers, hidden while a mission runs.
	/// </summary>
	public GameObject[] MissionStarts;
	/// <summary>
	/// Package prefabs Package_1 to Package_4.
	/// </summary>
	public GameObject[] Packages;
	public Transform[] SpawnPoints;
	
	void Update () {
		if (MissionTaken && CurrentMissionType == 2 && !MissionCarInRange && MissionCar != null) {
			if (Vector3.Distance (TempCharacter.transform.position, MissionCar.transform.position) <= 5f) {
				MissionCarInRange = true;
				EnableMissionFinish ();
			}
		}
	}
	
	public void DisableAllMissions () {
		for (int i = 0; i < MissionStarts.Length; i++) {
			MissionStarts[i].SetActive (false);
		}
	}
	
	public void SpawnPackage () {
		GameObject Package = Packages[Random.Range (0, Packages.Length)];
		Transform Point = SpawnPoints[Random.Range (0, SpawnPoints.Length)];
		Instantiate (Package, Point.position, Quaternion.identity);
	}
	
	/// <summary>
	/// Only the spawn point and IsMissionCar are used.
	/// </summary>
	public void SpawnDrivableCar (int CarType, int CarPaint, int SpawnPoint, bool IsMissionCar) {
		Transform Point = SpawnPoints[SpawnPoint % SpawnPoints.Length];
		GameObject Clone = (GameObject)Instantiate (MissionCarPrefab, Point.position, Quaternion.identity);
		if (IsMissionCar) {
			MissionCar = Clone;
		}
	}
	
	public void EnableMissionFinish () {
		MissionFinish = Random.Range (0, MissionsParticleList.Length);
		MissionsParticleList[MissionFinish].SetActive (true);
		GameObject.Find ("Main Camera").GetComponent<ArrowIndicator> ().MissionFinish = MissionsParticleList[MissionFinish];
		MissionFinishSet = true;
	}
	
	/// <summary>
	/// Pays the reward and resets the mission, but only once its task is done.
	/// </summary>
	public void FinishMission () {
		bool Done = (CurrentMissionType == 1 && HasPackage) || (CurrentMissionType == 2 && MissionCarInRange);
		if (!Done) {
			return;
		}
		saves.AddMoney (MissionReward);
		MissionsParticleList[MissionFinish].SetActive (false);
		if (MissionCar != null) {
			Destroy (MissionCar);
			MissionCar = null;
		}
		MissionTaken = false;
		HasPackage = false;
		MissionCarInRange = false;
		MissionFinishSet = false;
		CurrentMissionType = 0;
		for (int i = 0; i < MissionStarts.Length; i++) {
			MissionStarts[i].SetActive (true);
		}
	}
}
