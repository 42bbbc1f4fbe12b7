/*
 * Shows and acts on the building the player last selected. OpenMenu pauses the game, sets the
 * PopOpen preference, finds the object named "Building_ID_" plus saves.CurrentBuildingID, and
 * fills the labels from that object through SetupMenu. The upgrade and hire buttons forward
 * straight to that building's AreaBuildingScript, so OpenMenu must run before any of them is
 * pressed.
 */
using UnityEngine;

public class BuildingMenu : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	
	public UILabel TitleLabel;
	public UILabel InfoLabel;
	public UILabel GangsterAmmount;
	public UILabel GangsterLevel;
	public UILabel ProducingMoneyLabel;
	public UILabel BuildingLevel;
	public UILabel HireCost;
	public UILabel UpgradeGunCost;
	public UILabel UpgradeBuildingCost;
	public UILabel BuildingGangsterAmmount;
	
	/// <summary>
	/// Assigned only in OpenMenu, so it stays null until the menu has been opened once.
	/// </summary>
	AreaBuildingScript TempBuilding;
	
	void Start () {
		gameObject.SetActive (false);
	}
	
	public void SetupMenu () {
		// Runs before the labels are read, so any production value it recalculates is the one
		// displayed.
		TempBuilding.CheckProduction ();
		
		// Only types 3 and 8 get their own info text; a type outside 1 to 10 keeps whatever text
		// the labels already held.
		if (TempBuilding.BuildingType == 1) {
			TitleLabel.text = "Resident";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 2) {
			TitleLabel.text = "Restaurant";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 3) {
			TitleLabel.text = "Casino";
			InfoLabel.text = "This is a casino.\nEach day you will get an additional spin! ";
		}
		if (TempBuilding.BuildingType == 4) {
			TitleLabel.text = "Hotel";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 5) {
			TitleLabel.text = "Garage";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 6) {
			TitleLabel.text = "Brewery";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 7) {
			TitleLabel.text = "Grosery Store";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 8) {
			TitleLabel.text = "Gun Shop";
			InfoLabel.text = "This is a gun shop.\nWith this building you are able\nto upgrade your gangsters.";
		}
		if (TempBuilding.BuildingType == 9) {
			TitleLabel.text = "Bank";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if (TempBuilding.BuildingType == 10) {
			TitleLabel.text = "Pharmacy";
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		
		// The denominators are fixed text. For example, a level 2 building with 4 guards reads
		// "2/3" and "4/5".
		BuildingLevel.text = TempBuilding.BuildingLevel + "/3";
		
		GangsterAmmount.text = "" + TempBuilding.Guards;
		GangsterLevel.text = "" + TempBuilding.GuardsLevel;
		
		ProducingMoneyLabel.text = "" + TempBuilding.ProducingMoney;
		BuildingGangsterAmmount.text = "" + TempBuilding.Guards + "/5";
		
		HireCost.text = "$" + TempBuilding.GuardCost;
		UpgradeGunCost.text = "$" + TempBuilding.GuardUpgradeCost;
		UpgradeBuildingCost.text = "$" + TempBuilding.UpgradeCost;
	}
	
	/// <summary>
	/// These forwarders do not call SetupMenu, so after a purchase the labels change only if
	/// something else refreshes them.
	/// </summary>
	public void UpgradeBuildingIG () {
		TempBuilding.UpgradeBuildingIG ();
	}
	public void UpgradeBuildingSS () {
		TempBuilding.UpgradeBuildingSS ();
	}
	public void BuyGuard () {
		TempBuilding.BuyGuard ();
	}
	public void UpgradeGuardIG () {
		TempBuilding.UpgradeGuardsIG ();
	}
	public void UpgradeGuardSS () {
		TempBuilding.UpgradeGuardsSS ();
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
