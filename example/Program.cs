// The start: does the host's part. It loads the city scene, runs the player loop on simulated time for
// a few in-game days, prints each shown NGUI label whenever its text changes, and quits.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		PlayerPrefs.DeleteAll();
		Scenes.Load("city");
		float seconds = 0, dt = 0.05f;
		Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
		// The tutorial runs its nine screens first (about a minute), then three days of a minute each.
		while (seconds < 250)
		{
			EngineHost.Frame(dt);
			seconds += dt;
			foreach (UILabel label in (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			{
				string last;
				if (shown.TryGetValue(label, out last) && last == label.text) continue;
				shown[label] = label.text;
				Console.WriteLine("[" + seconds.ToString("F1") + "s] " + label.name + ": " + label.text);
			}
		}
		EngineHost.Quit();
		Console.WriteLine("Quit after " + seconds.ToString("F0") + " s; saved day time " + PlayerPrefs.GetInt("CurrentTimer") + " s");
	}
}
