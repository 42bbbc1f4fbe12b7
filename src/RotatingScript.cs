using UnityEngine;

public class RotatingScript : MonoBehaviour {



	// Update is called once per frame
	void Update () {
		// Turns 2 degrees per frame around local Z, so the speed follows the frame rate.
		transform.Rotate (0f, 0f, 2f);
	}
}
