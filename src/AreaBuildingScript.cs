using UnityEngine;

/// <summary>
/// A building of the city, named "Building_ID_" plus Building_ID, with a child trigger
/// "EnterBuildingCollider". OwnedByFamily is 0 for nobody, 1 for the player and 2 to 4 for rivals.
/// </summary>
public class AreaBuildingScript : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	
	public int Building_ID;
	public int BuildingType;
	public int OwnedByFamily;
	public int Guards;
	public int GuardsLevel;
	public int BuildingLevel = 1;
	
	public int ProducingMoney;
	public int GuardCost;
	public int GuardUpgradeCost;
	public int UpgradeCost;
	
	/// <summary>
	/// Works out the daily income and the costs from the type and the levels.
	/// </summary>
	public void CheckProduction () {
		ProducingMoney = (100 + 50 * BuildingType) * BuildingLevel;
		GuardCost = 250;
		GuardUpgradeCost = 500 * GuardsLevel;
		UpgradeCost = 1000 * BuildingLevel;
	}
	
	/// <summary>
	/// Adds the income to AM.TotalIncome; unless Check, pays it out, and a casino adds a spin.
	/// </summary>
	public void AddProducedMoney (bool Check) {
		CheckProduction ();
		AM.TotalIncome += ProducingMoney;
		if (!Check) {
			saves.AddMoney (ProducingMoney);
			if (BuildingType == 3) {
				PlayerPrefs.SetInt ("CasinoSpin", PlayerPrefs.GetInt ("CasinoSpin") + 1);
			}
		}
	}
	
	/// <summary>
	/// A rival family attacks; it takes the building when its strength beats the guards'.
	/// </summary>
	public void Battle (int family, int gangsters, int level) {
		if (gangsters * level > Guards * GuardsLevel) {
			if (OwnedByFamily == 1) {
				AM.BuildingsLost++;
			}
			OwnedByFamily = family;
			Guards = Mathf.Min (gangsters, 5);
			GuardsLevel = level;
		}
	}
	
	/// <summary>
	/// The player's attack squad attacks; a win leaves up to 5 of the survivors as guards. The
	/// result is shown in the attack completed menu.
	/// </summary>
	public void PlayerAttack () {
		int gangsters = saves.AttackSquadMembers;
		int level = saves.AttackSquadLevel;
		int attack = gangsters * level;
		int defence = Guards * GuardsLevel;
		bool won = attack > defence;
		int killed;
		int lost;
		if (won) {
			killed = Guards;
			lost = defence / level;
			int sent = Mathf.Min (gangsters - lost, 5);
			OwnedByFamily = 1;
			Guards = sent;
			GuardsLevel = level;
			saves.AttackSquadMembers -= lost + sent;
		} else {
			lost = gangsters;
			killed = attack / GuardsLevel;
			Guards -= killed;
			saves.AttackSquadMembers -= lost;
		}
		AM.UpdateLabels ();
		HUD ().AttackMenu.GetComponent<AttackMenu> ().CloseMenu ();
		HUD ().AttackCompletedMenu.GetComponent<AttackCompletedMenu> ().OpenMenu (killed, lost, won);
	}
	
	public void BuyGuard () {
		if (Guards >= 5) {
			PopUp ("This building already has the maximum of 5 guards!");
		} else if (saves.Money < GuardCost) {
			PopUp ("Not enough money!");
		} else {
			saves.DecreaseMoney (GuardCost);
			Guards++;
			Refresh ();
		}
	}
	
	public void UpgradeGuardsIG () {
		if (GuardsLevel >= 4) {
			PopUp ("The guards of this building are already at the maximum level!");
		} else if (saves.Money < GuardUpgradeCost) {
			PopUp ("Not enough money!");
		} else {
			saves.DecreaseMoney (GuardUpgradeCost);
			UpgradeGuardsNow ();
		}
	}
	
	public void UpgradeGuardsNow () {
		if (GuardsLevel < 4) {
			GuardsLevel++;
		}
		Refresh ();
	}
	
	/// <summary>
	/// Upgrades the guards for watching a video (reward 3).
	/// </summary>
	public void UpgradeGuardsSS () {
		if (GuardsLevel >= 4) {
			PopUp ("The guards of this building are already at the maximum level!");
		} else {
			PlayerPrefs.SetInt ("SupersonicReward", 3);
			saves.CurrentBuildingID = Building_ID;
			VideoAdHandler.instance.ShowAdvertisement ();
		}
	}
	
	public void UpgradeBuildingIG () {
		if (BuildingLevel >= 3) {
			PopUp ("This building is already at the maximum level!");
		} else if (saves.Money < UpgradeCost) {
			PopUp ("Not enough money!");
		} else {
			saves.DecreaseMoney (UpgradeCost);
			Upgraded ();
		}
	}
	
	/// <summary>
	/// Upgrades the building for watching a video (reward 1).
	/// </summary>
	public void UpgradeBuildingSS () {
		if (BuildingLevel >= 3) {
			PopUp ("This building is already at the maximum level!");
		} else {
			PlayerPrefs.SetInt ("SupersonicReward", 1);
			saves.TempBuilding = this;
			VideoAdHandler.instance.ShowAdvertisement ();
		}
	}
	
	public void Upgraded () {
		if (BuildingLevel < 3) {
			BuildingLevel++;
		}
		Refresh ();
	}
	
	void Refresh () {
		CheckProduction ();
		if (HUD ().BuildingMenu.activeSelf) {
			HUD ().BuildingMenu.GetComponent<BuildingMenu> ().SetupMenu ();
		}
		AM.UpdateLabels ();
	}
	
	HUD_CameraScript HUD () {
		return GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ();
	}
	
	void PopUp (string Text) {
		HUD ().OpenTextPopUp (Text);
	}
}
