// Test helper: loads the example's scenes and runs frames as the start does.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A fresh city with the tutorial done and the day not yet due (unless dayDue), after its Start frame.</summary>
	public static void City(bool tutorialDone = true, bool dayDue = false)
	{
		PlayerPrefs.DeleteAll();
		if (tutorialDone) PlayerPrefs.SetInt("TutorialFinished", 1);
		PlayerPrefs.SetInt("DayTimer", DateTime.Now.Hour + (dayDue ? 1 : 0));
		Scenes.Load("city");
		Frames(2);
	}

	public static void Frames(int count, float deltaTime = 0.05f)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame(deltaTime);
		Assert.Empty(EngineHost.Errors);
	}

	public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds / 0.05f)); }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static Save_score Saves { get { return Get<Save_score>("GameSaves"); } }
	public static HUD_CameraScript Hud { get { return Get<HUD_CameraScript>("UI Root"); } }

	/// <summary>Puts the player at a point; the next frame's physics delivers the triggers there.</summary>
	public static void Walk(float x, float z)
	{
		GameObject.Find("Player").transform.position = new Vector3(x, 0, z);
		Frames(1);
	}
}
