/*
 * Draws on-screen markers from OnGUI, using the Camera on this GameObject, for the casino, the
 * garage, the mission and player cars, the crate and the mission finish. OnGUI looks up and caches
 * each target by scene name or from MainCarScript. It then hands each target whose mission state
 * calls for it to UpdateArrow. UpdateArrow projects a point above the target into the viewport. It
 * draws the texture there if the point is on screen; otherwise ProjectToEdge pins it to the screen
 * border along the line from the screen centre.
 */
using UnityEngine;

public class ArrowIndicator : MonoBehaviour {
	public Save_score saves;

	public Texture GarageIndicator;
	public Texture TruckIndicator;
	public Texture CarIndicator;
	public Texture CarIndicator2;
	public Texture CasinoIndicator;
	public Texture CrateIndicator;
	public Texture DollarIndicator;
	public Texture TaxiIndicator;
	public Texture CasinoIndicatorLIT; 
	public Texture CasinoIndicatorOFF;
	
	/// <summary>
	/// Icon edge in pixels; halfSize is used to centre icons and keep them fully inside the border.
	/// </summary>
	float size = 60.0f;	
	public float distanceAbove = 20f;
	public bool hoverOnScreen = true;
	/// <summary>
	/// Width, as a fraction of the viewport, of the central band that hides markers for targets
	/// behind the camera; 0.5 spans 0.25 to 0.75.
	/// </summary>
	public float blindSpot = 0.5f;
	public float hoverAngle = 270f;
	public string tagToFind;
	
	float xCenter;
	float yCenter;
	float halfSize;	
	float screenSlope;
	
	Camera cam;

	//OBJECTS:
	private int UpdateObject;
	private GameObject StoreCar;
	private GameObject Garage;
	[HideInInspector]
	public GameObject MissionFinish;
	
	[HideInInspector]
	public GameObject CrateGO;
	private GameObject Truck;
	private GameObject Car;
	private GameObject Car2;
	private GameObject Casino;
	
	private MainCarScript MCS;
	private GarageScript GS;
	
	//OTHER:
	private int ShowindicatorTimer;
	
	//SCRIPTS:
	private TutorialScript TS;
	
	bool hasbinintruck;
	private bool IndicatorSwitch = true;
	/// <summary>
	/// Starts above 1.5 so the first OnGUI call refreshes the indicators at once.
	/// </summary>
	private float RefreshTimer = 3;

	public void Start () {
		MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		TS = GameObject.Find("UI Root").GetComponent<TutorialScript>();

		var cam = this.gameObject.GetComponent<Camera>();

		if(this.gameObject.GetComponent<Camera>())
		{
			this.cam = cam;
		}
		SetIndicators();
	}
	
	/// <summary>
	/// Does its work only on every other call by toggling IndicatorSwitch, which with the 1.5 s
	/// refresh in OnGUI means once every 3 s. When casino spins are saved, it swaps in the lit
	/// casino texture.
	/// </summary>
	void SetIndicators(){
		if(IndicatorSwitch){
			IndicatorSwitch = false;
			if(PlayerPrefs.GetInt("CasinoSpin")>0){
				CasinoIndicator = CasinoIndicatorLIT;
			}
			if(hasbinintruck && Car != null){
			}
		}else{
			IndicatorSwitch = true;
		}
	}
	public void OnGUI()
	{
		// Counts OnGUI calls, not frames, since OnGUI runs several times per frame; nothing is
		// drawn until more than 30 calls have passed.
		if(ShowindicatorTimer <= 30){
			ShowindicatorTimer++;
		}
		RefreshTimer += Time.deltaTime;
		if(RefreshTimer > 1.5f){
				RefreshTimer = 0;
				SetIndicators();
		}
		if(!saves.Pause && ShowindicatorTimer > 30 && !MCS.InJail && !MCS.Picklocking){
			
			// Targets are looked up only while null, so once found they stay cached until
			// destroyed.
			if(Casino == null){
				Casino = GameObject.Find("parking_spot_CasinoEnter");
			}
			if(Garage == null){
				Garage = GameObject.Find("parking_spot_GarageEnter");
			}
			if(Car == null && MCS.MissionTaken){
				Car = MCS.MissionCar;
			}
			if(Car2 == null && !MCS.MissionTaken){
				Car2 = MCS.PlayerCar;
			}
			if(MissionFinish == null && MCS.MissionTaken){
				if(MCS.HasPackage || MCS.DrivingMissionCar || MCS.CurrentMissionType == 3){
				MissionFinish = MCS.MissionsParticleList[MCS.MissionFinish].gameObject;
				}
			}
			if(CrateGO == null && MCS.MissionTaken && MCS.CurrentMissionType == 1){
				if(GameObject.Find("Package_1(Clone)") != null){
					CrateGO = GameObject.Find("Package_1(Clone)");
				}else if(GameObject.Find("Package_2(Clone)") != null){
					CrateGO = GameObject.Find("Package_2(Clone)");
				}else if(GameObject.Find("Package_3(Clone)") != null){
					CrateGO = GameObject.Find("Package_3(Clone)");
				}else if(GameObject.Find("Package_4(Clone)") != null){
					CrateGO = GameObject.Find("Package_4(Clone)");
				}
			}

			if(Casino != null && PlayerPrefs.GetInt("CasinoSpin") > 0){
				UpdateArrow(Casino,CasinoIndicator);
			}
			if(Garage != null){
				UpdateArrow(Garage,GarageIndicator);
			}
			if(Car != null && !MCS.DrivingMissionCar && MCS.MissionCar != null){
				UpdateArrow(Car,CarIndicator);
			}
			if(CrateGO != null && !MCS.HasPackage){
				UpdateArrow(CrateGO,CrateIndicator);
			}
			if(Car2 != null && (MCS.OnFoot || MCS.DrivingMissionCar)){
					UpdateArrow(MCS.PlayerCar,CarIndicator2);
			}
			if(MissionFinish != null &&( MCS.DrivingMissionCar || MCS.MissionCarInRange || MCS.HasPackage|| MCS.CurrentMissionType == 3)){
				UpdateArrow(MissionFinish,DollarIndicator);
			}
		}
	}

	public void UpdateArrow(GameObject ob, Texture Tex) {

		// Graphics.DrawTexture draws only during the Repaint event, so other OnGUI events such as
		// Layout skip the whole method.
		if(Event.current.type.Equals(EventType.Repaint))
		{
			xCenter = cam.pixelWidth/2;
			yCenter = cam.pixelHeight/2;
			screenSlope = (float)cam.pixelHeight/cam.pixelWidth;
			halfSize = size/2;
			
			// Offsets the anchor by distanceAbove along the camera's right and up axes, so the
			// marker sits diagonally above the object.
			Vector3 offset = cam.transform.right + cam.transform.up;
			Vector3 aboveTarget = ob.transform.position + offset * distanceAbove;
			
			Vector3 screenPos = cam.WorldToViewportPoint(aboveTarget);
			
			// A negative z means the point is behind the camera; the viewport x and y are negated
			// before the tests below.
			if(screenPos.z < 0) {
				screenPos.x *= -1;
				screenPos.y *= -1;
			}
			
			if(screenPos.z > 0 || (screenPos.z < 0 && (screenPos.x > .5 + blindSpot/2 || screenPos.x < .5-blindSpot/2) && (screenPos.y < .5-blindSpot/2 || screenPos.y > .5 + blindSpot/2)))
			{
				
				float x = screenPos.x * cam.pixelWidth;
				float y = cam.pixelHeight - screenPos.y * cam.pixelHeight;
				
				// Off-screen or behind-camera targets get the icon pinned to the border; GUI y
				// runs downward, hence the flip above.
				if(screenPos.z < 0 || y<0 || y>cam.pixelHeight || x<0 || x > cam.pixelWidth)
				{
					float angle = CalculateAngle(cam.pixelWidth/2, cam.pixelHeight/2, x, y);
					
					Vector2 arrowPos = ProjectToEdge(x, y);
					
					Graphics.DrawTexture(new Rect(arrowPos.x - halfSize, arrowPos.y - halfSize, size, size), Tex);
				}
				else if(hoverOnScreen){

					Graphics.DrawTexture(new Rect(x - halfSize, y - halfSize, size, size), Tex,null);
				}
			}
		}
	}
	
	/// <summary>
	/// Atan alone covers only -90 to 90 degrees, so 180 is added when deltaX is negative; deltaX -1
	/// with deltaY 0 gives 180.
	/// </summary>
	float CalculateAngle(float x1, float y1, float x2, float y2)
	{
		float deltaX = x2-x1;
		float deltaY = y2-y1;
		
		float angle = Mathf.Atan(deltaY/deltaX);
		angle = angle * 180/Mathf.PI;
		
		if(deltaX<0)
			angle += 180;
		
		return angle;
	}
	
	/// <summary>
	/// Scales the offset from the screen centre so the icon just touches the nearer edge;
	/// screenSlope, height over width, decides between top/bottom and left/right. On an 800x600
	/// screen with halfSize 30, a point at (500,900) has slope 6 &gt; 0.75, so ratio is 270/600 =
	/// 0.45 and the icon lands at (445,570).
	/// </summary>
	Vector2 ProjectToEdge(float x2, float y2)
	{
		float deltaX = x2 - cam.pixelWidth / 2;
		float deltaY = y2 - cam.pixelHeight / 2;
		
		float slope = deltaY/deltaX;
		
		Vector2 arrowPos = new Vector2(0, 0);
		float ratio;
		
		if(slope > screenSlope || slope < -screenSlope)
		{
			ratio = (yCenter - halfSize) / deltaY;
			
			if(deltaY < 0)
			{
				arrowPos.y = halfSize;
				ratio *= -1;				
			}
			else
			{
				arrowPos.y = cam.pixelHeight - halfSize;
			}			
			arrowPos.x = xCenter + deltaX*ratio;
		}
		else
		{
			ratio = (xCenter - halfSize) / deltaX;
			
			if(deltaX<0)
			{
				arrowPos.x = halfSize;
				ratio *= -1;
			}
			else
			{
				arrowPos.x = cam.pixelWidth - halfSize;
			}			
			arrowPos.y = yCenter + deltaY * ratio;
		}
		
		return arrowPos;		
	}
}
