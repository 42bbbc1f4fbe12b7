using UnityEngine;

/// <summary>
/// Keeps an indicator icon turned towards the main camera.
/// </summary>
public class TextureFaceCamera : MonoBehaviour {
	public MainCarScript MCS;
	
	void Update () {
		if (Camera.main != null) {
			transform.LookAt (Camera.main.transform);
		}
	}
}
