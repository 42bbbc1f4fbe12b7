using UnityEngine;

// Only the type of ArrowIndicator's unused field GS.
public class GarageScript : MonoBehaviour {
}
