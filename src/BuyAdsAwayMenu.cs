/*
 * Pauses the game while shown; BuyAdsAway starts a Unibiller purchase of "pack_8" and closes the
 * popup without waiting for the result.
 */
using UnityEngine;

public class BuyAdsAwayMenu : MonoBehaviour {
	public Save_score saves;
	public AreaManager AM;
	
	void Start () {
		gameObject.SetActive (false);
	}
	
	public void BuyAdsAway () {
		Unibiller.initiatePurchase ("pack_8");
		CloseMenu ();
	}
	
	public void OpenMenu () {
		saves.Pause = true;
		PlayerPrefs.SetInt ("PopOpen", 1);
		gameObject.SetActive (true);
	}
	
	public void CloseMenu () {
		saves.Pause = false;
		PlayerPrefs.SetInt ("PopOpen", 0);
		gameObject.SetActive (false);
	}
}
