/*
 * Drives player input, missions, map indicators, the garage, the casino wheel and the tutorial in
 * the city scene. Input is simulated with Input.SetMouse followed by frames. Drag presses at the
 * screen centre (400, 240), then moves by an offset while held; Tap presses for one frame and
 * releases for one. Indicator checks read Graphics.Drawn, the textures drawn on an 800 × 480
 * screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CityTests
{
	static MainCarScript Mcs { get { return Play.Get<MainCarScript>("Car"); } }
	static ArrowIndicator Arrows { get { return Play.Get<ArrowIndicator>("Main Camera"); } }
	static Transform Player { get { return GameObject.Find("Player").transform; } }
	static Texture[] Drawn() { return Graphics.Drawn.Select(d => d.texture).ToArray(); }
	/// <summary>
	/// Single makes the check fail if the texture was drawn twice or not at all.
	/// </summary>
	static Rect At(Texture t) { return Graphics.Drawn.Single(d => d.texture == t).rect; }

	static void Drag(float x, float y, int frames)
	{
		Input.SetMouse(new Vector3(400, 240, 0), true);
		Play.Frames(1);
		Input.SetMouse(new Vector3(400 + x, 240 + y, 0), true);
		Play.Frames(frames);
	}

	static void Tap(float x = 0, float y = 0)
	{
		Input.SetMouse(new Vector3(x, y, 0), true);
		Play.Frames(1);
		Input.SetMouse(new Vector3(x, y, 0), false);
		Play.Frames(1);
	}

	static void WalkTo(GameObject g) { Play.Walk(g.transform.position.x, g.transform.position.z); }

	static void TakeMission(float z)
	{
		Play.City();
		// Mission starts are at x = -20; z = 0 gives the package mission and z = 10 the car
		// mission. Waiting 1.2 s (24 frames) stays on the start long enough to take it.
		Play.Walk(-20, z);
		Play.Seconds(1.2f);
	}

	[Fact]
	public void JoystickRunsWalksTurnsAndStops()
	{
		Play.City();
		Joystick stick = Play.Get<Joystick>("Single Joystick");
		Animation anim = Play.Get<Animation>("Character");
		// A 250 px drag straight up gives the full (0, 1) stick and running; after 20 frames (1 s)
		// the player is 3.5–4 units up in z.
		Drag(0, 250, 20);
		Assert.Equal(new Vector2(0, 1), stick.JoystickNormals);
		Assert.True(anim.IsPlaying("Run"));
		Assert.InRange(Player.position.z, 3.5f, 4f);
		// The (30, 40) offset points about 37° right of straight ahead, inside the expected 20–40°
		// yaw, and the shorter drag walks instead of running.
		Drag(30, 40, 10);
		Assert.True(anim.IsPlaying("Walk"));
		Assert.InRange(Player.eulerAngles.y, 20f, 40f);
		Input.SetMouse(Vector3.zero, false);
		Play.Frames(2);
		Assert.Equal(Vector2.zero, stick.JoystickNormals);
		Assert.True(anim.IsPlaying("Idle"));
	}

	[Fact]
	public void PackageMissionPaysAtTheFinish()
	{
		TakeMission(0);
		Assert.True(Mcs.MissionTaken && Play.Saves.Pause);
		// The next mission's start marker is gone while a mission runs and comes back after
		// payment.
		Assert.Null(GameObject.Find("StartMission_2"));
		// The package spawns at one of four places; Single needs exactly one of them to exist.
		GameObject package = new[] { 1, 2, 3, 4 }.Select(i => GameObject.Find("Package_" + i + "(Clone)")).Single(g => g != null);
		Tap();
		Assert.False(Play.Saves.Pause);
		Assert.Null(GameObject.Find("MissionInfoMenu"));
		// 30 frames let the arrow indicators draw before Drawn is read.
		Play.Frames(30);
		Assert.Contains(Arrows.CrateIndicator, Drawn());
		WalkTo(package);
		Assert.True(package == null && Mcs.HasPackage);
		GameObject finish = Mcs.MissionsParticleList[Mcs.MissionFinish];
		Assert.True(finish.activeSelf);
		Assert.Contains(Arrows.DollarIndicator, Drawn());
		WalkTo(finish);
		Play.Seconds(1.2f);
		Assert.Equal(1000, Play.Saves.Money);
		Assert.False(Mcs.MissionTaken || finish.activeSelf);
		Assert.NotNull(GameObject.Find("StartMission_2"));
	}

	[Fact]
	public void CarMissionFoundOnFootPays()
	{
		TakeMission(10);
		Tap();
		GameObject car = Mcs.MissionCar;
		Assert.Equal("MissionCar(Clone)", car.name);
		Play.Frames(30);
		Assert.Contains(Arrows.CarIndicator, Drawn());
		Assert.DoesNotContain(Arrows.DollarIndicator, Drawn());
		// Standing 4 units beside the car puts it in range while on foot, and the mission finishes
		// without entering the car.
		Play.Walk(car.transform.position.x + 4, car.transform.position.z);
		Assert.True(Mcs.MissionCarInRange && Mcs.OnFoot);
		Assert.Contains(Arrows.DollarIndicator, Drawn());
		WalkTo(Mcs.MissionsParticleList[Mcs.MissionFinish]);
		Play.Seconds(1.2f);
		Assert.Equal(1000, Play.Saves.Money);
		// The mission car is destroyed on payment; Unity's overloaded == makes a destroyed object
		// equal null.
		Assert.True(car == null);
	}

	[Fact]
	public void IndicatorsHoverOnScreenAndSitAtEdgesOffIt()
	{
		Play.City();
		Play.Frames(30);
		ArrowIndicator a = Arrows;
		// Only the garage and car arrows draw at first; the casino arrow draws only once a spin is
		// available.
		Assert.Equal(new[] { a.GarageIndicator, a.CarIndicator2 }, Drawn());
		PlayerPrefs.SetInt("CasinoSpin", 1);
		Play.Frames(1);
		// Off-screen indicators are pinned to the edges of the 800 × 480 screen, at x 740 or y
		// 420.
		Assert.Equal(740, At(a.GarageIndicator).x);
		Assert.Equal(420, At(a.CasinoIndicator).y);
		Camera cam = Play.Get<Camera>("Main Camera");
		Vector3 car = cam.WorldToViewportPoint(GameObject.Find("Car").transform.position);
		Rect above = At(a.CarIndicator2);
		// Viewport x × 800 is the car's pixel x, and the rect's left + 30 must lie 0–60 px right
		// of it. GUI y counts from the top, so 450 - y × 480 minus the rect's top must be 20–60,
		// which puts the arrow above the car.
		Assert.InRange(above.x + 30 - car.x * 800, 0, 60);
		Assert.InRange(450 - car.y * 480 - above.y, 20, 60);
		foreach (string name in new[] { "Icon_Package", "Icon_Taxi", "Icon_Car" })
		{
			Transform icon = GameObject.Find(name).transform;
			Assert.True(icon.GetComponent<MeshRenderer>().enabled);
			// A dot product above 0.99 means each icon's forward axis points at the camera within
			// about 8°.
			Assert.True(Vector3.Dot(icon.forward, (cam.transform.position - icon.position).normalized) > 0.99f);
		}
		// The garage arrow is only drawn by GUI; there is no scene object with that name.
		Assert.Null(GameObject.Find("GarageIndicator"));
	}

	[Fact]
	public void GarageSavesTimeAndPicksPaint()
	{
		Play.City();
		// Two seconds pass before entering the garage, so the saved CurrentTimer can be checked as
		// 2.
		Play.Seconds(2);
		Play.Walk(30, 0);
		Assert.Equal("garage", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentTimer"));
		Tap(566, 115);
		Tap(483, 115);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected_CarPaint"));
		Assert.Equal("level_selection", Application.loadedLevelName);
	}

	[Fact]
	public void CasinoSpinPaysOnceAndClosingFreesThePlayer()
	{
		Play.City();
		PlayerPrefs.SetInt("CasinoSpin", 1);
		Play.Walk(0, -30);
		// Money was 0, so its value now is the prize that was won.
		int won = Play.Saves.Money;
		Assert.Contains(won, Play.Get<WheelOfFortune>("WheelOfFortune").Prizes);
		Assert.Equal(0, PlayerPrefs.GetInt("CasinoSpin"));
		Assert.True(Play.Saves.Pause);
		// While the wheel is open the player's rigidbody is fully frozen; closing it brings back
		// the rotation-only freeze.
		Assert.Equal(RigidbodyConstraints.FreezeAll, Player.GetComponent<Rigidbody>().constraints);
		Play.Get<WheelOfFortune>("WheelOfFortune").CloseCasino();
		Assert.False(Play.Saves.Pause);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, Player.GetComponent<Rigidbody>().constraints);
		Assert.Null(GameObject.Find("CasinoScreen"));
		// Walking away and back re-enters the casino trigger; with the spin used up, no prize is
		// paid.
		Play.Walk(0, 0);
		Play.Walk(0, -30);
		Assert.StartsWith("No spins left", Play.Get<UILabel>("ResultLabel").text);
		Assert.Equal(won, Play.Saves.Money);
	}

	[Fact]
	public void TutorialMovesOnByTimerAndButtonThenEnds()
	{
		// City(false) leaves TutorialFinished unset, so the tutorial starts.
		Play.City(false);
		TutorialScript t = Play.Get<TutorialScript>("UI Root");
		Assert.True(Play.Saves.Pause && t.Screen_1.activeSelf && t.Cam_1.enabled);
		Play.Seconds(6.1f);
		Assert.True(t.Screen_2.activeSelf && !t.Screen_1.activeSelf);
		t.NextTutorial();
		Assert.True(t.Cam_3.enabled && !t.Cam_2.enabled);
		// One press moved from camera 2 to camera 3; seven more end the tutorial.
		for (int i = 0; i < 7; i++) t.NextTutorial();
		Assert.False(Play.Saves.Pause || t.TutorialIsActive);
		Assert.Null(GameObject.Find("Tutorial"));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialFinished"));
	}

	[Fact]
	public void SkippedTutorialIsNotStartedAgain()
	{
		Play.City(false);
		Play.Get<TutorialScript>("UI Root").SkipTutorial();
		Assert.False(Play.Saves.Pause);
		// PlayerPrefs survive Scenes.Load, so the reload shows that SkipTutorial stored the
		// finish.
		Scenes.Load("city");
		Play.Frames(2);
		Assert.False(Play.Saves.Pause);
		Assert.Null(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void LeavingTheStartBeforeASecondTakesNoMission()
	{
		Play.City();
		Play.Walk(-20, 0);
		// The player spends 0.5 s on the start and then 0.6 s, 1.1 s in total but never 1 s in a
		// row, so leaving restarts the stand timer.
		Play.Seconds(0.5f);
		Play.Walk(0, 0);
		Play.Seconds(1);
		Assert.False(Mcs.MissionTaken);
		Play.Walk(-20, 0);
		Play.Seconds(0.6f);
		Assert.False(Mcs.MissionTaken);
	}

	[Fact]
	public void FinishingWithoutThePackagePaysNothing()
	{
		TakeMission(0);
		Tap();
		// Turns the finish on without the package, so reaching it pays nothing and the mission
		// stays taken.
		Mcs.EnableMissionFinish();
		WalkTo(Mcs.MissionsParticleList[Mcs.MissionFinish]);
		Play.Seconds(1.2f);
		Assert.Equal(0, Play.Saves.Money);
		Assert.True(Mcs.MissionTaken);
	}
}
