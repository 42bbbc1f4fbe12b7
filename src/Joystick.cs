using UnityEngine;

/// <summary>
/// Touch stick: the drag from where the touch began, divided by Radius, each axis -1 to 1.
/// </summary>
public class Joystick : MonoBehaviour {
	public Vector2 JoystickNormals;
	public float Radius = 100;
	
	Vector2 StartPosition;
	
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			StartPosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		}
		if (Input.GetMouseButton (0)) {
			Vector2 Drag = new Vector2 (Input.mousePosition.x, Input.mousePosition.y) - StartPosition;
			JoystickNormals = new Vector2 (Mathf.Clamp (Drag.x / Radius, -1f, 1f), Mathf.Clamp (Drag.y / Radius, -1f, 1f));
		} else {
			JoystickNormals = Vector2.zero;
		}
	}
}
