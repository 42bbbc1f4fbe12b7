using UnityEngine;

public class RotationArroundZ : MonoBehaviour {

	int skip = 0;
	int sk = 50;
	// Use this for initialization
	void Start () {
		// Range(0, 50) excludes 50, so sk ends between 50 and 99.
		sk = sk + Random.Range(0, 50);
	}
	


	// Update is called once per frame
	void Update () {
		// Waits sk frames first, so such objects don't turn in step.
		if (skip < sk) {
			skip++;
		} else {
			transform.Rotate (0f, 0f, 1f);
		}
	}
}
