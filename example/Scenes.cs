// Builds the game's scenes in code, as the Unity editor's scenes would hold them: the objects the
// scripts look up by name, their components, and the public fields the editor sets.
using UnityEngine;

/// <summary>
/// Each builder makes its own objects with new components and fills the public fields that the
/// scripts read, so what a script finds by name or reads from a field is set up here.
/// </summary>
public static class Scenes
{
	/// <summary>Clears the engine and loads a level ("city" or "garage") by the end of one frame.</summary>
	public static void Load(string level)
	{
		// The engine is reset before the builders are registered, so a second Load starts from an
		// empty scene.
		EngineHost.Reset();
		// LoadingScreen.OpenClose loads a level by number, so the order of these names matters:
		// "city" comes first and "garage" second.
		Application.levelNames = new[] { "city", "garage" };
		Application.Builders["city"] = BuildCity;
		Application.Builders["garage"] = BuildGarage;
		// LoadLevel comes after both builders are registered, so either name can be loaded.
		Application.LoadLevel(level);
		// The zero-length frame finishes the load without advancing the simulated time that
		// Program counts.
		EngineHost.Frame(0);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// Because the parent is set before the position, x, y and z are world coordinates whether
		// or not there is a parent.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Each label gets its own object named after its field. Names such as "TitleLabel" repeat
	/// across menus, so Program's printout tells labels apart only by name.
	/// </summary>
	static UILabel Label(string name, GameObject parent) { return Make(name, parent).AddComponent<UILabel>(); }

	/// <summary>
	/// The box is a trigger, so it reports overlaps without blocking anything. It is always 2 high,
	/// sits at y 0, and is size by size wide and deep.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, float x, float z, float size = 2)
	{
		GameObject g = Make(name, parent, x, 0, z);
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(size, 2, size);
		return g;
	}

	/// <summary>
	/// Each build makes a fresh Save_score, but its money, squad and paint live in PlayerPrefs, so
	/// they carry over between city and garage.
	/// </summary>
	static Save_score Saves() { return Make("GameSaves").AddComponent<Save_score>(); }

	public static void BuildCity()
	{
		// AdServer.Start opens its listener only once, so loading the city again reuses the same
		// proxy address.
		WWW.Proxy = AdServer.Start();
		Save_score saves = Saves();

		// WheelOfFortune.CloseCasino looks up "Car" by name to reach MainCarScript.
		GameObject car = Make("Car", null, 5, 0, 0);
		AreaManager am = car.AddComponent<AreaManager>();
		MainCarScript mcs = car.AddComponent<MainCarScript>();
		am.saves = saves; am.MCS = mcs; mcs.saves = saves;
		am.AllBuildings = new AreaBuildingScript[0];
		// Both car slots point at the car object itself.
		mcs.PlayerCar = car; mcs.TempCar = car;

		GameObject player = Make("Player");
		CharacterController controller = player.AddComponent<CharacterController>();
		controller.center = new Vector3(0, 1, 0);
		controller.size = new Vector3(1, 2, 1);
		// FreezeRotation is also the constraint that WheelOfFortune.CloseCasino restores.
		player.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.saves = saves;
		movement.Character = Make("Character", player);
		movement.Character.AddComponent<Animation>();
		// MainCarScript.Update measures the distance from this player to the mission car and
		// counts it as in range at 5 units or less.
		mcs.TempCharacter = player;

		GameObject rig = Make("Car Camera Rig1");
		// MainCarScript.EnableMissionFinish finds this camera by the name "Main Camera". It sits
		// 10 up and 15 back from the rig.
		GameObject mainCamera = Make("Main Camera", Make("Pivot", Make("Pivot", rig)), 0, 10, -15);
		// The tag lets Camera.main resolve to this camera, and TextureFaceCamera turns its icons
		// towards it.
		mainCamera.tag = "MainCamera";
		mainCamera.transform.rotation = Quaternion.Euler(30, 0, 0);
		mainCamera.AddComponent<Camera>();
		ArrowIndicator arrows = mainCamera.AddComponent<ArrowIndicator>();
		arrows.saves = saves;
		arrows.distanceAbove = 2;
		arrows.GarageIndicator = new Texture { name = "GarageIndicator" };
		arrows.CasinoIndicatorLIT = new Texture { name = "CasinoIndicatorLIT" };
		// The plain and OFF casino indicators share one texture.
		arrows.CasinoIndicator = arrows.CasinoIndicatorOFF = new Texture { name = "CasinoIndicatorOFF" };
		arrows.CrateIndicator = new Texture { name = "CrateIndicator" };
		arrows.CarIndicator = new Texture { name = "CarIndicator" };
		arrows.CarIndicator2 = new Texture { name = "CarIndicator2" };
		arrows.DollarIndicator = new Texture { name = "DollarIndicator" };
		Make("UICamera").AddComponent<Camera>();

		// The HUD and its menus. Menus start shown: each hides itself in Start.
		GameObject ui = Make("UI Root");
		// AreaBuildingScript and HireGangstersMenu find the HUD by looking up the name "UI Root".
		HUD_CameraScript hud = ui.AddComponent<HUD_CameraScript>();
		hud.POPSoundSource = ui.AddComponent<AudioSource>();
		hud.SearchSound = new AudioClip();
		Make("EEbg", ui).AddComponent<UISprite>();
		Label("HousesLabel", ui);
		Label("IncomeLabel", ui);
		am.PaymentTimer = Label("PaymentTimer", ui);
		hud.TextPopUp = Make("TextPopUp", ui);
		hud.PopUpLabel = Label("PopUpLabel", hud.TextPopUp);
		// The popup starts hidden, and OpenTextPopUp shows it again.
		hud.TextPopUp.SetActive(false);

		hud.BuildingMenu = Make("BuildingMenu", ui);
		BuildingMenu building = hud.BuildingMenu.AddComponent<BuildingMenu>();
		building.saves = saves; building.AM = am;
		building.TitleLabel = Label("TitleLabel", hud.BuildingMenu);
		building.InfoLabel = Label("InfoLabel", hud.BuildingMenu);
		building.GangsterAmmount = Label("GangsterAmmount", hud.BuildingMenu);
		building.GangsterLevel = Label("GangsterLevel", hud.BuildingMenu);
		building.ProducingMoneyLabel = Label("ProducingMoneyLabel", hud.BuildingMenu);
		building.BuildingLevel = Label("BuildingLevel", hud.BuildingMenu);
		building.HireCost = Label("HireCost", hud.BuildingMenu);
		building.UpgradeGunCost = Label("UpgradeGunCost", hud.BuildingMenu);
		building.UpgradeBuildingCost = Label("UpgradeBuildingCost", hud.BuildingMenu);
		building.BuildingGangsterAmmount = Label("BuildingGangsterAmmount", hud.BuildingMenu);

		hud.AttackMenu = Make("AttackMenu", ui);
		AttackMenu attack = hud.AttackMenu.AddComponent<AttackMenu>();
		attack.saves = saves; attack.AM = am;
		attack.TitleLabel = Label("TitleLabel", hud.AttackMenu);
		attack.InfoLabel = Label("InfoLabel", hud.AttackMenu);
		attack.GangsterAmmount = Label("GangsterAmmount", hud.AttackMenu);
		attack.GangsterLevel = Label("GangsterLevel", hud.AttackMenu);
		attack.ProducingMoneyLabel = Label("ProducingMoneyLabel", hud.AttackMenu);
		// WaitAMomentMenu is parented to the root, not the attack menu, so hiding the attack menu
		// does not hide it.
		attack.WaitAMomentMenu = Make("WaitAMomentMenu", ui);
		attack.WaitAMomentMenu.SetActive(false);

		hud.AttackCompletedMenu = Make("AttackCompletedMenu", ui);
		AttackCompletedMenu completed = hud.AttackCompletedMenu.AddComponent<AttackCompletedMenu>();
		completed.saves = saves; completed.AM = am;
		completed.TitleLabel = Label("TitleLabel", hud.AttackCompletedMenu);
		completed.InfoLabel = Label("InfoLabel", hud.AttackCompletedMenu);
		completed.GangstersLost = Label("GangstersLost", hud.AttackCompletedMenu);
		completed.gangstersKilled = Label("gangstersKilled", hud.AttackCompletedMenu);

		hud.HireGangstersMenu = Make("HireGangstersMenu", ui);
		HireGangstersMenu hire = hud.HireGangstersMenu.AddComponent<HireGangstersMenu>();
		hire.saves = saves; hire.AM = am;
		hire.GangstersLabel = Label("GangstersLabel", hud.HireGangstersMenu);
		hire.LevelLabel = Label("LevelLabel", hud.HireGangstersMenu);

		BombMenu bomb = Make("BombMenu", ui).AddComponent<BombMenu>();
		bomb.saves = saves; bomb.AM = am;
		bomb.Title = Label("Title", bomb.gameObject);
		// AssassinMenu reuses BombMenu, and IsBomb false is what sets it apart from the bomb menu.
		BombMenu assassin = Make("AssassinMenu", ui).AddComponent<BombMenu>();
		assassin.saves = saves; assassin.AM = am; assassin.IsBomb = false;
		assassin.Title = Label("Title", assassin.gameObject);
		BuyAdsAwayMenu adsAway = Make("BuyAdsAwayMenu", ui).AddComponent<BuyAdsAwayMenu>();
		adsAway.saves = saves; adsAway.AM = am;

		// PauseMenuScript disables itself in Start and is enabled only after a mission message.
		PauseMenuScript pause = ui.AddComponent<PauseMenuScript>();
		pause.saves = saves;
		pause.MissionInfoMenu = Make("MissionInfoMenu", ui);
		Label("InfoLabel", pause.MissionInfoMenu);
		pause.MissionInfoMenu.SetActive(false);

		TutorialScript tutorial = ui.AddComponent<TutorialScript>();
		tutorial.saves = saves;
		tutorial.Tutorial = Make("Tutorial", ui);
		for (int i = 1; i <= 9; i++)
		{
			// Reflection fills the public fields Screen_1 to Screen_9 and Cam_1 to Cam_9; for i =
			// 3 it sets Screen_3 and Cam_3. If a field were missing, GetField would return null
			// and SetValue would throw.
			typeof(TutorialScript).GetField("Screen_" + i).SetValue(tutorial, Make("Screen_" + i, tutorial.Tutorial));
			typeof(TutorialScript).GetField("Cam_" + i).SetValue(tutorial, Make("Cam_" + i, tutorial.Tutorial).AddComponent<Camera>());
		}
		tutorial.Tutorial.SetActive(false);

		Make("Single Joystick", ui).AddComponent<Joystick>();
		LoadingScreen loading = Make("NGUI_LoadingUP", ui).AddComponent<LoadingScreen>();
		loading.LoadingPanel = Make("LoadingPanel", loading.gameObject);
		// OpenClose(2) would show this panel and then load a level by number.
		loading.LoadingPanel.SetActive(false);
		mcs.NGUI_CasinoScreen = Make("CasinoScreen", ui);
		WheelOfFortune wheel = Make("WheelOfFortune", mcs.NGUI_CasinoScreen).AddComponent<WheelOfFortune>();
		wheel.saves = saves;
		wheel.ResultLabel = Label("ResultLabel", wheel.gameObject);
		// The casino screen starts hidden, and CloseCasino hides it again.
		mcs.NGUI_CasinoScreen.SetActive(false);
		GameObject customize = Make("CustomizeMenuScript", ui);
		CustomizeMenu customizeMenu = customize.AddComponent<CustomizeMenu>();
		customizeMenu.BuySoundSource = customize.AddComponent<AudioSource>();
		customizeMenu.BuySound = new AudioClip();

		Make("VideoAds").AddComponent<VideoAdHandler>().saves = saves;
		houseadnew banner = Make("HouseAd", ui).AddComponent<houseadnew>();
		banner.saves = saves;
		banner.tempmat = new Material();

		// Buildings of every family: { id, type, family, guards, guards' level }.
		int[,] buildings = { { 1, 1, 0, 1, 1 }, { 2, 2, 0, 2, 1 }, { 3, 1, 1, 2, 2 }, { 4, 3, 1, 2, 2 }, { 5, 8, 2, 2, 2 }, { 6, 9, 3, 3, 2 }, { 7, 6, 4, 2, 3 }, { 8, 4, 4, 1, 1 } };
		// Buildings stand in a row at z 40, with x = -35 + 10 * i: the first row is at -35 and the
		// eighth at 35. Each building's entry trigger shares its x and sits at z 35.
		for (int i = 0; i < buildings.GetLength(0); i++)
		{
			GameObject b = Make("Building_ID_" + buildings[i, 0], null, -35 + 10 * i, 0, 40);
			AreaBuildingScript area = b.AddComponent<AreaBuildingScript>();
			area.saves = saves; area.AM = am;
			area.Building_ID = buildings[i, 0];
			area.BuildingType = buildings[i, 1];
			// For example, row { 4, 3, 1, 2, 2 } is Building_ID_4, a type 3 casino owned by the
			// player. CheckProduction gives it (100 + 150) * 1 = 250 a day, and its defence is 2
			// guards * level 2 = 4.
			area.OwnedByFamily = buildings[i, 2];
			// For the player to take Building_ID_6 (3 guards at level 2), the squad's members
			// times level must exceed 6. The only type 8 gun shop, Building_ID_5, starts with
			// family 2.
			area.Guards = buildings[i, 3];
			area.GuardsLevel = buildings[i, 4];
			Trigger("EnterBuildingCollider", b, b.transform.position.x, 35);
		}

		// Missions: the two starts, the finish points shown by EnableMissionFinish, the packages and the car.
		GameObject start1 = Trigger("StartMission_1", null, -20, 0);
		GameObject start2 = Trigger("StartMission_2", null, -20, 10);
		mcs.MissionStarts = new[] { start1, start2 };
		// The finish points reuse the name "StartMission_1" and start inactive until
		// EnableMissionFinish activates one at random.
		mcs.MissionsParticleList = new[] { Trigger("StartMission_1", null, 20, -20), Trigger("StartMission_1", null, -30, -20) };
		foreach (GameObject finish in mcs.MissionsParticleList) finish.SetActive(false);
		mcs.Packages = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// SpawnPackage clones one of these four packages, picked at random, at a random spawn
			// point.
			mcs.Packages[i] = Trigger("Package_" + (i + 1), null, 0, 0);
			EngineHost.MakeAsset(mcs.Packages[i]);
		}
		mcs.MissionCarPrefab = Make("MissionCar");
		mcs.MissionCarPrefab.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		EngineHost.MakeAsset(mcs.MissionCarPrefab);
		// SpawnDrivableCar takes the spawn point modulo 3, so point 4 maps to SpawnPoint_2 at
		// (-10, 0, -10).
		mcs.SpawnPoints = new[] { Make("SpawnPoint_1", null, 0, 0, 20).transform, Make("SpawnPoint_2", null, -10, 0, -10).transform, Make("SpawnPoint_3", null, 15, 0, 10).transform };

		GameObject garage = Trigger("parking_spot_GarageEnter", null, 30, 0);
		Trigger("parking_spot_CasinoEnter", null, 0, -30);
		Indicator(start1, "PackageIndicator");
		Indicator(start2, "TaxiIndicator");
		Indicator(garage, "GarageIndicator");
		GameObject icons = Make("GI");
		foreach (string icon in new[] { "Icon_Package", "Icon_Taxi", "Icon_Car", "Icon_parking_point" })
			Make(icon, icons).AddComponent<MeshRenderer>().enabled = false;
		EngineHost.MakeAsset(icons);
		// The icon group is stored under the path "Indicators/GI".
		Resources.Assets["Indicators/GI"] = icons;

		// Traffic: two cars driving along -z through waypoint triggers, and a wheel-driven car on its waypoint list.
		Make("GAME_SETTINGS");
		Make("Trailer_1", null, 60, 0, 60);
		for (int i = 1; i <= 2; i++)
		{
			// The two cars stand at x 50 and 60, z 30. Driving along -z, car 1 meets WP_TR and
			// WP_RF at x 50, and car 2 meets WP_TL and WP_GF at x 60.
			GameObject ai = Make("AI_Car_" + i, null, 40 + 10 * i, 0, 30);
			ai.tag = "AI";
			ai.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
			ai.AddComponent<Rigidbody>();
			CarAI_Basic driver = ai.AddComponent<CarAI_Basic>();
			driver.saves = saves;
			driver.CarID = i;
		}
		Trigger("WP_TR", null, 50, 10);
		Trigger("WP_TL", null, 60, 10);
		Trigger("WP_RF", null, 50, -10);
		Trigger("WP_GF", null, 60, -10);
		GameObject list = Make("AI_Waypoints_AI_1");
		// The three waypoints lie at x -40, -20 and 0, all at z -50.
		for (int i = 1; i <= 3; i++) Make("AI_Waypoint_" + i, list, -60 + 20 * i, 0, -50);
		GameObject advanced = Make("Truck_AI_1", null, -60, 0, -60);
		CarAI_Advanced wheels = advanced.AddComponent<CarAI_Advanced>();
		// Each wheel collider sits on its own child object, named FL, FR, RL or RR.
		wheels.FrontLeftWheel = Make("FL", advanced).AddComponent<WheelCollider>();
		wheels.FrontRightWheel = Make("FR", advanced).AddComponent<WheelCollider>();
		wheels.RearLeftWheel = Make("RL", advanced).AddComponent<WheelCollider>();
		wheels.RearRightWheel = Make("RR", advanced).AddComponent<WheelCollider>();

		// Moving scenery.
		RandomCarTexture paint = Make("ParkedCar", null, -5, 0, 5).AddComponent<RandomCarTexture>();
		paint.gameObject.AddComponent<MeshRenderer>();
		// The five paints are 1-by-1 RGB24 textures named Tex1 to Tex5.
		paint.Tex1 = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "Tex1" };
		paint.Tex2 = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "Tex2" };
		paint.Tex3 = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "Tex3" };
		paint.Tex4 = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "Tex4" };
		paint.Tex5 = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "Tex5" };
		Make("Tree").AddComponent<RandomYRotation>();
		Make("ParkedCar2").AddComponent<RandomYRotationCar>();
		Make("Platform").AddComponent<Rotate_platform>();
		Make("Fan").AddComponent<RotatingScript>();
		Make("Fan2").AddComponent<RotatingScript2>();
		Make("Sign").AddComponent<RotationArroundY>();
		Make("Wheel").AddComponent<RotationArroundZ>();
	}

	/// <summary>An object ReplaceIndicators dresses with icons: the named indicator and an EnterIndicator.</summary>
	static void Indicator(GameObject target, string indicator)
	{
		// Every part takes the target's x and z. For start1 at (-20, 0, 0), "PackageIndicators"
		// and "PackageIndicator" sit at (-20, 3, 0) and "EnterIndicator" just above the ground at
		// (-20, 0.1, 0).
		GameObject g = Make(indicator + "s", target, target.transform.position.x, 3, target.transform.position.z);
		Make(indicator, g, g.transform.position.x, 3, g.transform.position.z);
		Make("EnterIndicator", g, g.transform.position.x, 0.1f, g.transform.position.z);
		// ReplaceIndicators gets the bare indicator name, without the "s" that its holder object
		// carries.
		g.AddComponent<ReplaceIndicators>().FindName = indicator;
	}

	public static void BuildGarage()
	{
		// The garage's Save_score reads the same PlayerPrefs keys as the city's.
		Save_score saves = Saves();
		GameObject camera = Make("GarageCamera", null, 0, 2, -6);
		Cam_script picker = camera.AddComponent<Cam_script>();
		picker.saves = saves;
		for (int i = 1; i <= 6; i++)
		{
			Transform pos = Make("pos" + i).transform;
			// The six views turn 60 degrees apart about y (0, 60, up to 300), covering a full
			// circle and each tilted 10 degrees down. Reflection fills pos1 to pos6.
			pos.rotation = Quaternion.Euler(10, 60 * (i - 1), 0);
			typeof(Cam_script).GetField("pos" + i).SetValue(picker, pos);
		}
		Make("UICamera").AddComponent<Camera>();
		string[] buttons = { "sound_btn", "menu_btn", "prev_btn", "select_btn", "next_btn" };
		for (int i = 0; i < buttons.Length; i++)
			Make(buttons[i], null, -4 + 2 * i, -3, 10).AddComponent<BoxCollider>();
		Make("Lock").AddComponent<UISprite>();
		Make("select_s").AddComponent<UISprite>();
		Make("unlock_num").AddComponent<UISprite>();
	}
}
