using UnityEngine;

public class RotationArroundY : MonoBehaviour {



	// Update is called once per frame
	void Update () {
		// Turns 1 degree per frame around local Y, so the speed follows the frame rate.
		transform.Rotate (0f, 1f, 0f);
	}
}
