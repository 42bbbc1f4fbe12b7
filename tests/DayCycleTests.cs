/*
 * Checks the day cycle run by AreaManager on the car object. It covers the day-end battles, income
 * and popup, keeping the day time across a quit, ownership changes in Battle, income collection
 * and the per-family FD counters. Random.seed is fixed where battles draw random numbers, so the
 * outcomes repeat. Owners joins each building's family number in AllBuildings order, one digit per
 * building.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DayCycleTests
{
	static AreaManager AM { get { return Play.Get<AreaManager>("Car"); } }
	static string Owners() { return string.Join("", AM.AllBuildings.Select(b => b.OwnedByFamily)); }

	[Fact]
	public void DayDueOnStartEndsWithAttacksIncomeLabelsAndPopup()
	{
		UnityEngine.Random.seed = 3;
		// dayDue moves DayTimer to the next hour, so the day ends during Start and its results are
		// already shown.
		Play.City(dayDue: true);
		AreaManager am = AM;
		Assert.True(am.BuildingsLost > 0);
		Assert.True(am.TotalIncome > 0);
		Assert.Equal(am.TotalIncome, Play.Saves.Money);
		Assert.Equal("" + am.Family_1_Buildings.Count, Play.Get<UILabel>("HousesLabel").text);
		Assert.Equal("" + am.TotalIncome, Play.Get<UILabel>("IncomeLabel").text);
		Assert.Contains("you lost " + am.BuildingsLost + " buildings.", Play.Hud.PopUpLabel.text);
		Assert.EndsWith("$" + am.TotalIncome, Play.Hud.PopUpLabel.text);
		Assert.Equal("01:00", am.PaymentTimer.text);
		Assert.True(am.CheckForBuildingType(Play.Get<AreaBuildingScript>("Building_ID_5").OwnedByFamily, 8));
	}

	[Fact]
	public void QuitSavesDayTimeSameHourResumesItAndPopOpenHoldsTheDay()
	{
		Play.City();
		Play.Seconds(20);
		// Quitting after 20 s stores the elapsed day time, and reloading in the same hour resumes
		// it. The next 41 s pass the 60 s day while PopOpen holds the popup back.
		EngineHost.Quit();
		Scenes.Load("city");
		PlayerPrefs.SetInt("PopOpen", 1);
		Play.Seconds(41);
		Assert.False(Play.Hud.TextPopUp.activeSelf);
		PlayerPrefs.SetInt("PopOpen", 0);
		Play.Frames(1);
		Assert.StartsWith("New day!", Play.Hud.PopUpLabel.text);
	}

	[Fact]
	public void BattleWonHandsBuildingOverAndCountsOnlyPlayersLoss()
	{
		Play.City();
		AreaBuildingScript b = Play.Get<AreaBuildingScript>("Building_ID_3");
		// BuildingsLost rises only in the third battle, where family 1 loses the building. It does
		// not rise when family 1 wins it or when two other families trade it.
		b.Battle(2, 1, 4);
		Assert.Equal(1, b.OwnedByFamily);
		Assert.Equal(0, AM.BuildingsLost);
		b.Battle(2, 5, 1);
		Assert.Equal(2, b.OwnedByFamily);
		b.Battle(3, 4, 2);
		Assert.Equal(3, b.OwnedByFamily);
		Assert.Equal(1, AM.BuildingsLost);
	}

	[Fact]
	public void IncomePaidOnlyWhenNotCheckWithCasinoSpin()
	{
		Play.City();
		// The flagged call totals 400 for family 1 without paying it or granting a spin; the plain
		// call pays it and sets a spin.
		AM.CollectProducedMoney(1, true);
		Assert.Equal(400, AM.TotalIncome);
		Assert.Equal(0, Play.Saves.Money);
		Assert.Equal(0, PlayerPrefs.GetInt("CasinoSpin"));
		AM.CollectProducedMoney(1);
		Assert.Equal(400, Play.Saves.Money);
		Assert.Equal(1, PlayerPrefs.GetInt("CasinoSpin"));
	}

	[Fact]
	public void FDCounterStopsFamiliesForADay()
	{
		UnityEngine.Random.seed = 3;
		Play.City();
		foreach (AreaBuildingScript b in AM.AllBuildings) b.Guards = 0;
		// FD set to 1 stops families 2–4 for one NextDay, so owners stay the same even with no
		// guards anywhere and FD2 counts down to 0. On the next day attacks change the owners.
		foreach (int f in new[] { 2, 3, 4 }) PlayerPrefs.SetInt("FD" + f, 1);
		AM.NextDay();
		Assert.Equal("00112344", Owners());
		Assert.Equal(0, PlayerPrefs.GetInt("FD2"));
		AM.NextDay();
		Assert.NotEqual("00112344", Owners());
	}
}
