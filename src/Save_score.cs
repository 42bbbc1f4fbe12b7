using UnityEngine;

/// <summary>
/// Shared game state. Money, the attack squad and the car paint live in PlayerPrefs so they
/// outlive a scene load.
/// </summary>
public class Save_score : MonoBehaviour {
	public bool Pause;
	
	public int CurrentBuildingID;
	public int CheckedBuilingID;
	public AreaBuildingScript TempBuilding;
	
	public int Money {
		get { return PlayerPrefs.GetInt ("Money"); }
		set { PlayerPrefs.SetInt ("Money", value); }
	}
	
	public int AttackSquadMembers {
		get { return PlayerPrefs.GetInt ("AttackSquadMembers"); }
		set { PlayerPrefs.SetInt ("AttackSquadMembers", value); }
	}
	
	/// <summary>
	/// Starts at 1 and goes up to 4.
	/// </summary>
	public int AttackSquadLevel {
		get { return PlayerPrefs.GetInt ("AttackSquadLevel", 1); }
		set { PlayerPrefs.SetInt ("AttackSquadLevel", value); }
	}
	
	public int Selected_CarPaint {
		get { return PlayerPrefs.GetInt ("Selected_CarPaint"); }
		set { PlayerPrefs.SetInt ("Selected_CarPaint", value); }
	}
	
	void Start () {
		ApplySound ();
	}
	
	public void AddMoney (int Amount) {
		Money += Amount;
	}
	
	public void DecreaseMoney (int Amount) {
		Money -= Amount;
	}
	
	/// <summary>
	/// Toggles the sound; the choice is kept in "SoundOff".
	/// </summary>
	public void sound_fun () {
		PlayerPrefs.SetInt ("SoundOff", 1 - PlayerPrefs.GetInt ("SoundOff"));
		ApplySound ();
	}
	
	void ApplySound () {
		AudioListener.volume = PlayerPrefs.GetInt ("SoundOff") == 1 ? 0f : 1f;
	}
}
