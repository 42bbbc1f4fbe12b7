using UnityEngine;

/// <summary>
/// Holds the HUD menus and shows the text popup.
/// </summary>
public class HUD_CameraScript : MonoBehaviour {
	public GameObject BuildingMenu;
	public GameObject AttackMenu;
	public GameObject AttackCompletedMenu;
	public GameObject HireGangstersMenu;
	public GameObject TextPopUp;
	public UILabel PopUpLabel;
	
	public AudioSource POPSoundSource;
	public AudioClip SearchSound;
	
	public void OpenTextPopUp (string Text) {
		TextPopUp.SetActive (true);
		PopUpLabel.text = Text;
	}
	
	/// <summary>
	/// The popup's button.
	/// </summary>
	public void CloseTextPopUp () {
		TextPopUp.SetActive (false);
	}
}
