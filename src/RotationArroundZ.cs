using UnityEngine;

public class RotationArroundZ : MonoBehaviour {

	int skip = 0;
	int sk = 50;
	// Use this for initialization
	void Start () {
		// Range(0, 50) excludes 50, so sk ends between 50 and 99.
		sk = sk + Random.Range(0, 50);
	}
	


}
