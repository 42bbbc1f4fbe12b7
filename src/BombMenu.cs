/*
 * Runs one popup that either bombs a rival family or sends an assassin after it, chosen by IsBomb.
 * Each family has a PlayerPrefs counter, FD2, FD3 or FD4, holding how many days its operations
 * stay stopped. Bomb2, Bomb3 and Bomb4 share the same logic and differ only in that key. OpenMenu
 * and CloseMenu set the shared pause flag and the PopOpen preference around the popup's
 * visibility.
 */
using UnityEngine;

public class BombMenu : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	
	public UILabel Title;
	
	/// <summary>
	/// True selects the bomb, which costs 1000 and adds 1 day; false selects the assassin, which
	/// costs 2000 and adds 3 days.
	/// </summary>
	public bool IsBomb = true;
	
	void Start () {
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Only the title changes here; the cost and the duration are read from IsBomb again when a
	/// Bomb method runs.
	/// </summary>
	public void SetupMenu () {
		if (IsBomb) {
			Title.text = "Bomb a family to deactivate it for 1 turn";
		} else {
			Title.text = "Send an assassin to deactivate a family for 3 turn";
		}
	}
	
	/// <summary>
	/// A family whose counter is above zero is refused before money is checked, so a positive
	/// counter is never added to. An unset key reads as 0 and becomes exactly 1 or 3.
	/// </summary>
	public void Bomb2 () {
		if (PlayerPrefs.GetInt ("FD2") > 0) {
			GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("This family already has bin attacked, their operation are stopped for " + PlayerPrefs.GetInt ("FD2") + " days.");
		} else {
			if (IsBomb) {
				// The test is inclusive, so exactly 1000 money is enough for the bomb.
				if (saves.Money >= 1000) {
					saves.DecreaseMoney (1000);
					PlayerPrefs.SetInt ("FD2", PlayerPrefs.GetInt ("FD2") + 1);
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("The bomb did some damage to the other family and deactivated their operations for 1 day.");
				} else {
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("Not enough money!");
				}
			} else {
				// For example, with 2500 money the check passes, DecreaseMoney(2000) is called and
				// FD2 becomes 3; with 1999 money only the message appears.
				if (saves.Money >= 2000) {
					saves.DecreaseMoney (2000);
					PlayerPrefs.SetInt ("FD2", PlayerPrefs.GetInt ("FD2") + 3);
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("The assasin did serious damage to the other family and deactivated their operations for 3 days.");
				} else {
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("Not enough money!");
				}
			}
		}
	}
	
	/// <summary>
	/// Same as Bomb2 but reads and writes the FD3 key.
	/// </summary>
	public void Bomb3 () {
		if (PlayerPrefs.GetInt ("FD3") > 0) {
			GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("This family already has bin attacked, their operation are stopped for " + PlayerPrefs.GetInt ("FD3") + " days.");
		} else {
			if (IsBomb) {
				if (saves.Money >= 1000) {
					saves.DecreaseMoney (1000);
					PlayerPrefs.SetInt ("FD3", PlayerPrefs.GetInt ("FD3") + 1);
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("The bomb did some damage to the other family and deactivated their operations for 1 day.");
				} else {
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("Not enough money!");
				}
			} else {
				if (saves.Money >= 2000) {
					saves.DecreaseMoney (2000);
					PlayerPrefs.SetInt ("FD3", PlayerPrefs.GetInt ("FD3") + 3);
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("The assasin did serious damage to the other family and deactivated their operations for 3 days.");
				} else {
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("Not enough money!");
				}
			}
		}
	}
	
	/// <summary>
	/// Same as Bomb2 but reads and writes the FD4 key.
	/// </summary>
	public void Bomb4 () {
		if (PlayerPrefs.GetInt ("FD4") > 0) {
			GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("This family already has bin attacked, their operation are stopped for " + PlayerPrefs.GetInt ("FD4") + " days.");
		} else {
			if (IsBomb) {
				if (saves.Money >= 1000) {
					saves.DecreaseMoney (1000);
					PlayerPrefs.SetInt ("FD4", PlayerPrefs.GetInt ("FD4") + 1);
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("The bomb did some damage to the other family and deactivated their operations for 1 day.");
				} else {
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("Not enough money!");
				}
			} else {
				if (saves.Money >= 2000) {
					saves.DecreaseMoney (2000);
					PlayerPrefs.SetInt ("FD4", PlayerPrefs.GetInt ("FD4") + 3);
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("The assasin did serious damage to the other family and deactivated their operations for 3 days.");
				} else {
					GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("Not enough money!");
				}
			}
		}
	}
	
	public void OpenMenu () {
		saves.Pause = true;
		// PopOpen is stored in PlayerPrefs, so its value is kept outside this object and outlasts
		// it.
		PlayerPrefs.SetInt ("PopOpen", 1);
		gameObject.SetActive (true);
		SetupMenu ();
	}
	
	public void CloseMenu () {
		saves.Pause = false;
		PlayerPrefs.SetInt ("PopOpen", 0);
		gameObject.SetActive (false);
	}
}
