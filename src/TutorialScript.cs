/*
 * Runs a nine-screen tutorial the first time the game is played. Start reads a PlayerPrefs flag
 * and, if it is unset, pauses the game through saves and calls StartTutorial. Each screen pairs a
 * GameObject with a camera: NextTutorialScreen hides them all, then shows the numbered screen and
 * enables its camera. Update moves to the next screen every six seconds while the tutorial is
 * active. Going past screen 9, or skipping, calls CloseTutorial, which sets the flag, unpauses and
 * re-enables the main camera, arrow indicator and background sprite.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public int AtScreen = 0;
	/// <summary>
	/// Screens are numbered 1 to MaxScreens, and any higher number passed to NextTutorialScreen
	/// ends the tutorial.
	/// </summary>
	private int MaxScreens = 9;


	public bool TutorialIsActive = false;
	public Save_score saves;
	public GameObject Tutorial;

	public GameObject Screen_1;
	public GameObject Screen_2;
	public GameObject Screen_3;
	public GameObject Screen_4;
	public GameObject Screen_5;
	public GameObject Screen_6;
	public GameObject Screen_7;
	public GameObject Screen_8;
	public GameObject Screen_9;

	public Camera Cam_1;
	public Camera Cam_2;
	public Camera Cam_3;
	public Camera Cam_4;
	public Camera Cam_5;
	public Camera Cam_6;
	public Camera Cam_7;
	public Camera Cam_8;
	public Camera Cam_9;

	void Start(){
		MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		// GetInt returns 0 for a key that was never set, so a fresh install starts the tutorial.
		if(PlayerPrefs.GetInt("TutorialFinished") != 1){
			saves.Pause = true;
			StartTutorial();
		}
	}


	public void StartTutorial(){
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = false;
		GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
		GameObject.Find("Main Camera").GetComponent<ArrowIndicator>().enabled = false;
		GameObject.Find("EEbg").GetComponent<UISprite>().enabled = false;
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = true;
		Tutorial.SetActive(true);
		AtScreen = 0;
		TutorialIsActive = true;
		CloseAllScreens();
		NextTutorialScreen(1);
	}



	public void CloseTutorial(){
		// Setting the flag here keeps Start from showing the tutorial again on later runs.
		PlayerPrefs.SetInt("TutorialFinished",1);
		TutorialIsActive = false;
		saves.Pause = false;
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = false;
		GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;
		GameObject.Find("Main Camera").GetComponent<ArrowIndicator>().enabled = true;
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("EEbg").GetComponent<UISprite>().enabled = true;
		CloseAllScreens();
		Tutorial.SetActive(false);
	}

	public void NextTutorialScreen(int num){
		AtScreen = num;
		if(AtScreen > MaxScreens){
			CloseTutorial();
			return;
		}
		CloseAllScreens();
		if(AtScreen == 1){
			Screen_1.SetActive(true);
		}
		if(AtScreen == 2){
			Screen_2.SetActive(true);
		}
		if(AtScreen == 3){
			Screen_3.SetActive(true);
		}
		if(AtScreen == 4){
			Screen_4.SetActive(true);
		}
		if(AtScreen == 5){
			Screen_5.SetActive(true);
		}
		if(AtScreen == 6){
			Screen_6.SetActive(true);
		}
		if(AtScreen == 7){
			Screen_7.SetActive(true);
		}
		if(AtScreen == 8){
			Screen_8.SetActive(true);
		}
		if(AtScreen == 9){
			Screen_9.SetActive(true);
		}
		// Reflection looks up the public field named "Cam_" plus the screen number, so screen 4
		// reads Cam_4, and the camera fields must keep these exact names.
		Camera ThisCam = (Camera)this.GetType().GetField("Cam_"+AtScreen).GetValue(this);
		ThisCam.enabled = true;
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = false;
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = true;
	}

	public void SkipTutorial(){
		CloseTutorial();
	}
	void CloseAllScreens(){
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = false;
		Screen_1.SetActive(false);
		Screen_2.SetActive(false);
		Screen_3.SetActive(false);
		Screen_4.SetActive(false);
		Screen_5.SetActive(false);
		Screen_6.SetActive(false);
		Screen_7.SetActive(false);
		Screen_8.SetActive(false);
		Screen_9.SetActive(false);
		Cam_1.enabled = false;
		Cam_2.enabled = false;
		Cam_3.enabled = false;
		Cam_4.enabled = false;
		Cam_5.enabled = false;
		Cam_6.enabled = false;
		Cam_7.enabled = false;
		Cam_8.enabled = false;
		Cam_9.enabled = false;
		GameObject.Find("UICamera").GetComponent<Camera>().enabled = true;
	}

	public void NextTutorial(){
		TutorialTimer = 0;
		CloseAllScreens();
		// From screen 9 this passes 10, which is more than MaxScreens, so the tutorial closes.
		NextTutorialScreen(AtScreen+1);
	}




	/// <summary>
	/// Seconds since the last screen change, counted only while TutorialIsActive is true.
	/// </summary>
	private float TutorialTimer = 0;
	private MainCarScript MCS;
	private GameObject MCam;
	// Update is called once per frame
	void Update () {
		if(TutorialIsActive == true){

			TutorialTimer = TutorialTimer + Time.deltaTime;
			// After just over six seconds the screen advances, and NextTutorial clears the timer
			// as well.
			if(TutorialTimer > 6.0f){
				TutorialTimer = 0;
				NextTutorial();
			}

		}

	}
}
