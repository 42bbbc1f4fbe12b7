using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	public GameObject LoadingPanel;
	
	/// <summary>
	/// 0 hides the loading panel, 1 shows it, 2 shows it and loads the level in "LoadSceneNumber".
	/// </summary>
	public void OpenClose (int State) {
		LoadingPanel.SetActive (State > 0);
		if (State == 2) {
			Application.LoadLevel (PlayerPrefs.GetInt ("LoadSceneNumber"));
		}
	}
}
