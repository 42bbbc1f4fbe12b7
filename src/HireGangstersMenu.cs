using UnityEngine;

/// <summary>
/// Hires and upgrades the player's attack squad; upgrading needs a gun shop (building type 8).
/// </summary>
public class HireGangstersMenu : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	
	public UILabel GangstersLabel;
	public UILabel LevelLabel;
	
	public int HireCost = 500;
	public int UpgradeCost = 2000;
	
	void Start () {
		gameObject.SetActive (false);
	}
	
	public void SetupMenu () {
		GangstersLabel.text = "" + saves.AttackSquadMembers;
		LevelLabel.text = saves.AttackSquadLevel + "/4";
	}
	
	public void HireGangster () {
		if (saves.Money < HireCost) {
			PopUp ("Not enough money!");
		} else {
			saves.DecreaseMoney (HireCost);
			saves.AttackSquadMembers++;
			SetupMenu ();
		}
	}
	
	public void UpgradeGangstersIG () {
		if (!CanUpgrade ()) {
			return;
		}
		if (saves.Money < UpgradeCost) {
			PopUp ("Not enough money!");
		} else {
			saves.DecreaseMoney (UpgradeCost);
			UpgradeGangsters ();
		}
	}
	
	/// <summary>
	/// Upgrades the gangsters for watching a video (reward 4).
	/// </summary>
	public void UpgradeGangstersSS () {
		if (CanUpgrade ()) {
			PlayerPrefs.SetInt ("SupersonicReward", 4);
			VideoAdHandler.instance.ShowAdvertisement ();
		}
	}
	
	public void UpgradeGangsters () {
		if (saves.AttackSquadLevel < 4) {
			saves.AttackSquadLevel++;
		}
		SetupMenu ();
	}
	
	public void OpenMenu () {
		saves.Pause = true;
		PlayerPrefs.SetInt ("PopOpen", 1);
		gameObject.SetActive (true);
		SetupMenu ();
	}
	
	public void CloseMenu () {
		saves.Pause = false;
		PlayerPrefs.SetInt ("PopOpen", 0);
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Below the maximum level and with a gun shop of the player's; otherwise says why not.
	/// </summary>
	bool CanUpgrade () {
		if (saves.AttackSquadLevel >= 4) {
			PopUp ("Your gangsters are already at the maximum level!");
			return false;
		}
		if (!AM.CheckForBuildingType (1, 8)) {
			PopUp ("You need a gun shop to upgrade your gangsters!");
			return false;
		}
		return true;
	}
	
	void PopUp (string Text) {
		GameObject.Find ("UI Root").GetComponent<HUD_CameraScript> ().OpenTextPopUp (Text);
	}
}
