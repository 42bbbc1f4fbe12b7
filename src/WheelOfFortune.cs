using UnityEngine;

/// <summary>
/// The casino's wheel: each spin in "CasinoSpin" wins one of the Prizes.
/// </summary>
public class WheelOfFortune : MonoBehaviour {
	public Save_score saves;
	public UILabel ResultLabel;
	public int[] Prizes = {100, 250, 500, 1000, 2500};
	
	public void CheckForSpin () {
		if (PlayerPrefs.GetInt ("CasinoSpin") > 0) {
			PlayerPrefs.SetInt ("CasinoSpin", PlayerPrefs.GetInt ("CasinoSpin") - 1);
			int Prize = Prizes[Random.Range (0, Prizes.Length)];
			saves.AddMoney (Prize);
			ResultLabel.text = "You won $" + Prize + "!";
		} else {
			ResultLabel.text = "No spins left! Own a casino to get a spin each day.";
		}
	}
	
	/// <summary>
	/// The casino screen's close button: hides it, unpauses and unfreezes the player.
	/// </summary>
	public void CloseCasino () {
		MainCarScript MCS = GameObject.Find ("Car").GetComponent<MainCarScript> ();
		MCS.NGUI_CasinoScreen.SetActive (false);
		saves.Pause = false;
		MCS.TempCharacter.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	}
}
