using UnityEngine;

public class CustomizeMenu : MonoBehaviour {
	public AudioSource BuySoundSource;
	public AudioClip BuySound;
	
	/// <summary>
	/// Gives money for watching a video (reward 2).
	/// </summary>
	public void GetMoneySS () {
		PlayerPrefs.SetInt ("SupersonicReward", 2);
		VideoAdHandler.instance.ShowAdvertisement ();
	}
}
