/*
 * Runs the popup for attacking a building. OpenMenu pauses the game, sets the PopOpen preference,
 * finds the object named after saves.CurrentBuildingID and titles the popup by its type. Attack
 * plays a sound and shows a wait panel, and AttackTimer hands the outcome to the building's
 * PlayerAttack five seconds later. The AttackPending flag, shared by Attack, AttackTimer and
 * Retreat, blocks a second attack or a close during that wait.
 */
using UnityEngine;
using System.Collections;

public class AttackMenu : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	
	public UILabel TitleLabel;
	public UILabel InfoLabel;
	public UILabel GangsterAmmount;
	public UILabel GangsterLevel;
	public UILabel ProducingMoneyLabel;
	
	public GameObject WaitAMomentMenu;
	
	AreaBuildingScript TempBuilding;
	
	/// <summary>
	/// Hides the popup at scene start so it appears only through OpenMenu.
	/// </summary>
	void Start () {
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Maps BuildingType 1 to 10 to a title; any other value leaves the previous title in place.
	/// </summary>
	public void SetupMenu () {
		if (TempBuilding.BuildingType == 1) {
			TitleLabel.text = "Resident";
		}
		if (TempBuilding.BuildingType == 2) {
			TitleLabel.text = "Restaurant";
		}
		if (TempBuilding.BuildingType == 3) {
			TitleLabel.text = "Casino";
		}
		if (TempBuilding.BuildingType == 4) {
			TitleLabel.text = "Hotel";
		}
		if (TempBuilding.BuildingType == 5) {
			TitleLabel.text = "Garage";
		}
		if (TempBuilding.BuildingType == 6) {
			TitleLabel.text = "Brewery";
		}
		if (TempBuilding.BuildingType == 7) {
			TitleLabel.text = "Grosery Store";
		}
		if (TempBuilding.BuildingType == 8) {
			TitleLabel.text = "Gun Shop";
		}
		if (TempBuilding.BuildingType == 9) {
			TitleLabel.text = "Bank";
		}
		if (TempBuilding.BuildingType == 10) {
			TitleLabel.text = "Pharmacy";
		}
	}
	bool AttackPending;
	/// <summary>
	/// With zero squad members it only shows a hint popup and starts no timer.
	/// </summary>
	public void Attack () {
		if (!AttackPending) {
			if (saves.AttackSquadMembers > 0) {
				AttackPending = true;
				GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().POPSoundSource.PlayOneShot (GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().SearchSound);
				
				WaitAMomentMenu.SetActive (true);
				StartCoroutine (AttackTimer ());
			} else {
				Debug.Log ("You dant have any gangsters");
				GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp ("You need more gangsters! Now press the gangster button on top to hire some gangsters!");
			}
		}
	}
	
	/// <summary>
	/// The result is applied only after the 5 second wait, and AttackPending is cleared first so the menu
	/// can be used again.
	/// </summary>
	IEnumerator AttackTimer () {
		yield return new WaitForSeconds (5);
		WaitAMomentMenu.SetActive (false);
		AttackPending = false;
		TempBuilding.PlayerAttack ();
	}
	
	/// <summary>
	/// Ignored while an attack is pending, because deactivating the object would stop the
	/// AttackTimer coroutine and leave AttackPending stuck at true.
	/// </summary>
	public void Retreat () {
		if (!AttackPending) {
			CloseMenu ();
		}
	}
	
	public void OpenMenu () {
		saves.Pause = true;
		PlayerPrefs.SetInt ("PopOpen", 1);
		
		gameObject.SetActive (true);
		TempBuilding = GameObject.Find ("Building_ID_" + saves.CurrentBuildingID).GetComponent <AreaBuildingScript> ();
		SetupMenu ();
	}
	
	public void CloseMenu () {
		saves.Pause = false;
		PlayerPrefs.SetInt ("PopOpen", 0);
		gameObject.SetActive (false);
	}
}
