using UnityEngine;

public class RotatingScript2 : MonoBehaviour {



	// Update is called once per frame
	void Update () {
		// Turns 1 degree per frame, opposite to RotatingScript, and depends on the frame rate.
		transform.Rotate (0f, 0f, -1f);
	}
}
