using System;
using UnityEngine;
using Xunit;

public class DayCycleTests
{
	[Fact]
	public void DayDueOnStartEndsWithAttacksIncomeLabelsAndPopup()
	{
		Play.City();
		PlayerPrefs.SetInt("DayTimer", (DateTime.Now.Hour + 1) % 24);
		Scenes.Load("city");
		Play.Frames(3);
		AreaManager am = Play.Get<AreaManager>("Car");
		int income = 0;
		foreach (AreaBuildingScript b in am.Family_1_Buildings) { b.CheckProduction(); income += b.ProducingMoney; }
		Assert.Equal(income, Play.Saves.Money);
		Assert.Equal("" + am.Family_1_Buildings.Count, Play.Get<UILabel>("HousesLabel").text);
		Assert.Contains("you lost " + am.BuildingsLost + " buildings", Play.Get<UILabel>("PopUpLabel").text);
		Assert.Equal("01:00", am.PaymentTimer.text);
	}
}
