/*
 * At start, flips the object 180 degrees about y with two-in-three odds.
 */
using UnityEngine;

public class RandomYRotationCar : MonoBehaviour
{
	void Start() {
		int Rotation = Random.Range(0, 3);
		if(Rotation == 0) {
			transform.Rotate(0f, 180, 0f);
		}else if(Rotation == 1) {
			transform.Rotate(0f, 0f, 0f);
		}else {
			transform.Rotate(0f, 180, 0f);
		}
	}
	
}
