/*
 * Shows a result popup after an attack. OpenMenu pauses play and raises the PopOpen flag that
 * holds AreaManager's day rollover. It then looks up the building by its Building_ID_ name and
 * fills the labels. CloseMenu undoes the pause and the flag. From here the player goes on to the
 * building menu after a win, or back to the attack menu after a loss.
 */
using UnityEngine;

public class AttackCompletedMenu : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	public UILabel TitleLabel;
	public UILabel InfoLabel;
	public UILabel GangstersLost;
	public UILabel gangstersKilled;

	private AreaBuildingScript TempBuilding;
	private bool AttackWon;
	void Start () {
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Reads TempBuilding and AttackWon, so it must run after OpenMenu has set them. Types 3 and 8
	/// get their own text and the rest of 1 to 10 share the ordinary text; any other type keeps the
	/// previous InfoLabel text.
	/// </summary>
	public void SetupMenu(int GangstersKilled, int GangstersLostt){
		GangstersLost.text = ""+GangstersLostt;
		gangstersKilled.text = ""+GangstersKilled;
		if(AttackWon){
			TitleLabel.text = "You won!";
		}else{
			TitleLabel.text = "You lost!";
		}
		if(TempBuilding.BuildingType == 1){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 2){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 3){
			InfoLabel.text = "This is a casino.\nEach day you will get an additional spin! ";
		}
		if(TempBuilding.BuildingType == 4){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 5){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 6){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 7){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 8){
			InfoLabel.text = "This is a gun shop.\nWith this building you are able\nto upgrade your gangsters.";
		}
		if(TempBuilding.BuildingType == 9){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
		if(TempBuilding.BuildingType == 10){
			InfoLabel.text = "This is an ordinary Building.\nThere are no additional bonuses.";
		}
	}
	public void Retreat(){
		CloseMenu ();
	}
	public void OpenMenu(int GangstersKilled, int GangstersLost,bool won){
		saves.Pause = true;
		PlayerPrefs.SetInt("PopOpen",1);
		gameObject.SetActive(true);
		// Requires a scene object named Building_ID_ followed by saves.CurrentBuildingID that
		// carries an AreaBuildingScript.
		TempBuilding = GameObject.Find("Building_ID_"+saves.CurrentBuildingID).GetComponent<AreaBuildingScript>();
		AttackWon = won;
		SetupMenu(GangstersKilled,GangstersLost);
	}
	public void CloseMenu(){
		saves.Pause = false;
		PlayerPrefs.SetInt("PopOpen",0);
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Closing first clears Pause and PopOpen before the next menu opens.
	/// </summary>
	public void OpenBuildingMenu(){
		CloseMenu();
		if(AttackWon){
		GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().BuildingMenu.GetComponent<BuildingMenu>().OpenMenu();
		}else{
			GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().AttackMenu.GetComponent<AttackMenu>().OpenMenu();

		}

	}
}
