using UnityEngine;

/// <summary>
/// Enabled after a mission message; the next tap hides the message and unpauses.
/// </summary>
public class PauseMenuScript : MonoBehaviour {
	public GameObject MissionInfoMenu;
	public Save_score saves;
	
	void Start () {
		enabled = false;
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			MissionInfoMenu.SetActive (false);
			saves.Pause = false;
			enabled = false;
		}
	}
}
