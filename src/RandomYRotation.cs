/*
 * At start, sets a random whole-degree yaw from 0 to 359, keeping x and z.
 */
using UnityEngine;

public class RandomYRotation : MonoBehaviour
{
	void Start() {
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Random.Range(0, 360), transform.rotation.eulerAngles.z);
	}
	
}
