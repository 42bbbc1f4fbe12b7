/*
 * Replaces the child named by FindName with an icon mesh taken from a prefab instance loaded from
 * Resources. The icon keeps the original's position and gets a TextureFaceCamera wired to the
 * car's MainCarScript. Except for taxis, the EnterIndicator child is swapped the same way for a
 * parking-point icon. The prefab instance and the original indicator are then destroyed.
 */
using UnityEngine;

public class ReplaceIndicators : MonoBehaviour
{
	
	public string FindName;
	private GameObject OriginalIndicator;
	private string Indicatorname;
	
	void Start()
    {
		OriginalIndicator = transform.Find(FindName).gameObject;
		
		// Maps the indicator's name to the icon child to take from the prefab.
		if(OriginalIndicator.name == "PackageIndicator") {
			Indicatorname = "Icon_Package";
		}
		
		if(OriginalIndicator.name == "TaxiIndicator") {
			Indicatorname = "Icon_Taxi";
		}
		
		if(OriginalIndicator.name == "GarageIndicator") {
			Indicatorname = "Icon_Car";
		}
		
		GameObject Garage_IconCopy = (GameObject)Instantiate(Resources.Load("Indicators/GI", typeof(GameObject)));
        GameObject IconToCopy = Garage_IconCopy.transform.Find(Indicatorname).gameObject;
		IconToCopy.GetComponent<MeshRenderer>().enabled = true;
		// Reparenting the icon out of the prefab instance keeps it alive when that instance is
		// destroyed further down.
		IconToCopy.transform.parent = transform;
		IconToCopy.transform.position = OriginalIndicator.transform.position;
		IconToCopy.name = Indicatorname;
		IconToCopy.transform.localScale = Vector3.one;
		IconToCopy.isStatic = true;
		IconToCopy.AddComponent<TextureFaceCamera>();
		IconToCopy.GetComponent<TextureFaceCamera>().MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		
		if(Indicatorname != "Icon_Taxi") {
	        GameObject Park_PlaceCopy = transform.Find("EnterIndicator").gameObject;
			IconToCopy = Garage_IconCopy.transform.Find("Icon_parking_point").gameObject;
			IconToCopy.GetComponent<MeshRenderer>().enabled = true;
			IconToCopy.transform.parent = transform;
			IconToCopy.transform.position = Park_PlaceCopy.transform.position;
			IconToCopy.transform.localEulerAngles = new Vector3(0, 90f, -180);
			IconToCopy.name = Park_PlaceCopy.name;
			IconToCopy.transform.localScale = Vector3.one;
			IconToCopy.isStatic = true;
			Destroy(Park_PlaceCopy);
		}
		
		Destroy(Garage_IconCopy);
		
		Destroy(OriginalIndicator.gameObject);
    }
	
}
