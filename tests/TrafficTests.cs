/*
 * Runs the AI traffic, the waypoint truck, the garage menu and the moving scenery. Each test
 * checks positions and angles after set numbers of 0.05 s frames. Click maps a UI object's world
 * position through the UI camera to screen pixels and presses for one frame. The release only
 * reaches the game on the next frame that a later call runs. Random.seed is set where a scene
 * draws random choices.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests
{
	static Transform T(string name) { return GameObject.Find(name).transform; }

	static void Click(string button)
	{
		Vector3 v = Play.Get<Camera>("UICamera").WorldToViewportPoint(T(button).position);
		v = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
		Input.SetMouse(v, true);
		Play.Frames(1);
		Input.SetMouse(v, false);
	}

	[Fact]
	public void CarsTurnRightAtTrLeftAtTlAndAtRandomAtRf()
	{
		Play.City();
		Transform c1 = T("AI_Car_1"), c2 = T("AI_Car_2");
		Play.Seconds(8);
		Assert.Equal(90, c1.eulerAngles.y, 0.5f);
		Assert.Equal(270, c2.eulerAngles.y, 0.5f);
		// After 8 s car 1 has turned to 90° and car 2 to 270°.
		Assert.True(c1.position.x < 40 && c2.position.x > 70 && c1.position.z < 10);
		foreach (int seed in new[] { 0, 1 }) // RF: 0 turns, 1 not
		{
			Play.City();
			T("AI_Car_1").position = new Vector3(50, 0, 0);
			// The seed is set after car 1 is moved to (50, 0, 0), so its turn draw repeats; the
			// expected yaw is 90 for seed 0 and 0 for seed 1.
			Random.seed = seed;
			Play.Seconds(5);
			Assert.Equal(90 - 90 * seed, T("AI_Car_1").eulerAngles.y, 0.5f);
		}
	}

	[Fact]
	public void CarStopsForPlayerOrCarAheadAndDrivesOnOnceClear()
	{
		Play.City();
		Transform c1 = T("AI_Car_1");
		// With the player at (50, 20), car 1's z is sampled after 2 s and must not change over the
		// next 2 s.
		Play.Walk(50, 20);
		Play.Seconds(2);
		float z = c1.position.z;
		Play.Seconds(2);
		Assert.Equal(z, c1.position.z);
		Play.Walk(0, 0);
		Play.Seconds(2);
		// Once the player has left, the car moves more than 3 units in 2 s.
		Assert.True(c1.position.z < z - 3);

		Play.City();
		c1 = T("AI_Car_1");
		// With car 2 ahead at z 24, car 1 stands still between 1.25 s and 2 s and moves again
		// within the next second.
		T("AI_Car_2").position = new Vector3(50, 0, 24);
		Play.Seconds(1.25f);
		z = c1.position.z;
		Play.Seconds(0.75f);
		Assert.Equal(z, c1.position.z);
		Play.Seconds(1);
		Assert.True(c1.position.z < z);

		Play.City();
		c1 = T("AI_Car_1");
		T("Trailer_1").position = new Vector3(50, 0, 21);
		// With HasTruck set, a trailer at z 21 stops car 1 in the same way.
		Play.Get<MainCarScript>("Car").HasTruck = true;
		Play.Seconds(1.25f);
		z = c1.position.z;
		Play.Seconds(0.75f);
		Assert.Equal(z, c1.position.z);
	}

	[Fact]
	public void TruckSteersToItsWaypointAndIsSetOnItWhenStuck()
	{
		Play.City();
		CarAI_Advanced truck = Play.Get<CarAI_Advanced>("Truck_AI_1");
		Assert.Equal("AI_Waypoint_1", truck.Target.name);
		Assert.Equal(24, truck.FrontLeftWheel.steerAngle);
		// After the waypoint is turned, the truck is at (-60, 0, -60) at 2.9 s. By 3.2 s it has
		// been placed on the waypoint with yaw 90 and given waypoint 2 as its target.
		T("AI_Waypoint_1").eulerAngles = new Vector3(0, 180, 0);
		Play.Seconds(2.9f);
		Assert.Equal(new Vector3(-60, 0, -60), truck.transform.position);
		Play.Seconds(0.3f);
		Assert.Equal(T("AI_Waypoint_1").position, truck.transform.position);
		Assert.Equal(90, truck.transform.eulerAngles.y, 0.5f);
		Assert.Equal("AI_Waypoint_2", truck.Target.name);
		// A crash drops motor torque to 0, and after 2.1 s it is back to 30.
		truck.Crashed = true;
		Play.Frames(1);
		Assert.Equal(0, truck.FrontLeftWheel.motorTorque);
		Play.Seconds(2.1f);
		Assert.Equal(30, truck.FrontLeftWheel.motorTorque);
	}

	[Fact]
	public void TruckWaypointListWraps()
	{
		Play.City();
		// By 9.3 s the truck is at waypoint 3, and its target wraps back to waypoint 1.
		Play.Seconds(9.3f);
		Assert.Equal(T("AI_Waypoint_3").position, T("Truck_AI_1").position);
		Assert.Equal("AI_Waypoint_1", Play.Get<CarAI_Advanced>("Truck_AI_1").Target.name);
	}

	[Fact]
	public void GaragePicksPaintTogglesSoundAndLoadsLevels()
	{
		Play.City();
		Play.Walk(30, 0); // garage
		Save_score saves = Play.Saves;
		Cam_script cam = Play.Get<Cam_script>("GarageCamera");
		// One next click turns the garage camera to 60° within 5 s.
		Click("next_btn");
		Play.Seconds(5);
		Assert.Equal(60, cam.transform.eulerAngles.y, 0.5f);
		Click("sound_btn");
		Assert.Equal(0, AudioListener.volume);
		Click("select_btn");
		Assert.Equal(2, saves.Selected_CarPaint);
		Assert.Equal("level_selection", Application.loadedLevelName);
		// Volume is reset to 1 and the garage reloaded; after the menu button it is back at 0.
		AudioListener.volume = 1;
		Scenes.Load("garage");
		Click("menu_btn");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void PaintWrapsPastSixAndBelowOne()
	{
		Scenes.Load("garage");
		Cam_script cam = Play.Get<Cam_script>("GarageCamera");
		// Paint positions run from 1 to 6: previous from 1 wraps to 6, and next from 6 wraps to 1.
		Click("prev_btn");
		Assert.Equal(6, cam.cam_pos);
		Click("next_btn");
		Assert.Equal(1, cam.cam_pos);
	}

	[Fact]
	public void SceneryIsRandomOnStartAndTurns()
	{
		HashSet<string> seen = new HashSet<string>();
		// One seed before twenty loads gives a fixed run of random starts. Parked car 2's yaw must
		// round to both 0 and 180, and more than two textures and tree angles must appear.
		Random.seed = 1;
		for (int i = 0; i < 20; i++)
		{
			Play.City();
			seen.Add(T("ParkedCar").GetComponent<Renderer>().material.mainTexture.name);
			seen.Add("car" + System.Math.Round(T("ParkedCar2").eulerAngles.y));
			seen.Add("tree" + T("Tree").eulerAngles.y);
		}
		Assert.Contains("car0", seen);
		Assert.Contains("car180", seen);
		Assert.True(seen.Count(s => s.StartsWith("Tex")) > 2 && seen.Count(s => s.StartsWith("tree")) > 2);
		// Fan2's 318 is 42° the other way, half of Fan's 84. The wheel is still at 0 here and is
		// only checked for turning 8 s later.
		Play.Seconds(2);
		Assert.Equal(31.5f, T("Platform").eulerAngles.y, 0.5f);
		Assert.Equal(84, T("Fan").eulerAngles.z, 0.5f);
		Assert.Equal(318, T("Fan2").eulerAngles.z, 0.5f);
		Assert.Equal(42, T("Sign").eulerAngles.y, 0.5f);
		Assert.Equal(0, T("Wheel").eulerAngles.z);
		Play.Seconds(8);
		Assert.InRange(T("Wheel").eulerAngles.z, 103, 152);
	}
}
