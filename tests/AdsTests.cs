/*
 * Drives the city scene through the Play helper and checks what each rewarded-video entry point
 * grants: a building level, 2500 money, a guard level or a squad level, and nothing for an unknown
 * reward code. Other tests cover ads starting only after a scene's first frame, the ads-away
 * purchase request and the house banner. The banner loads and opens its link over several frames,
 * so those steps are polled with Until. Each test starts from Play.City, which deletes all
 * PlayerPrefs, so money starts at 0.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
	static CustomizeMenu Shop { get { return Play.Get<CustomizeMenu>("CustomizeMenuScript"); } }
	static AreaBuildingScript Building(int id) { return Play.Get<AreaBuildingScript>("Building_ID_" + id); }

	[Fact]
	public void BuildingVideoUpgradesBuildingWithBuySound()
	{
		Play.City();
		// The asserts below read building 3, so this point opens its menu; Walk runs one frame so
		// the trigger fires.
		Play.Walk(-15, 35);
		Play.Hud.BuildingMenu.GetComponent<BuildingMenu>().UpgradeBuildingSS();
		Assert.Equal(2, Building(3).BuildingLevel);
		Assert.Equal("2/3", Play.Hud.BuildingMenu.GetComponent<BuildingMenu>().BuildingLevel.text);
		// Played is compared to a one-element array, so the buy sound must play exactly once and
		// nothing else may play on that source.
		Assert.Equal(new[] { Shop.BuySound }, Shop.BuySoundSource.Played);
	}

	[Fact]
	public void MoneyVideoGives2500WithBuySound()
	{
		Play.City();
		Shop.GetMoneySS();
		Assert.Equal(2500, Play.Saves.Money);
		Assert.Equal(new[] { Shop.BuySound }, Shop.BuySoundSource.Played);
	}

	[Fact]
	public void GuardsVideoUpgradesGuardsOfCurrentBuilding()
	{
		Play.City();
		Play.Walk(-15, 35);
		Play.Hud.BuildingMenu.GetComponent<BuildingMenu>().UpgradeGuardSS();
		Assert.Equal(3, Building(3).GuardsLevel);
		// Building 4 keeping level 2 shows that only the building whose menu is open is upgraded.
		Assert.Equal(2, Building(4).GuardsLevel);
	}

	[Fact]
	public void GangstersVideoUpgradesGangsters()
	{
		Play.City();
		HireGangstersMenu hire = Play.Hud.HireGangstersMenu.GetComponent<HireGangstersMenu>();
		// Building 5 is handed to family 1 and the family's buildings are recounted before the
		// upgrade, since BuildingsTests shows this upgrade refused with a gun-shop hint while that
		// is not done.
		Building(5).OwnedByFamily = 1;
		Play.Get<AreaManager>("Car").CheckFamilyBuildings();
		hire.UpgradeGangstersSS();
		Assert.Equal(2, Play.Saves.AttackSquadLevel);
		Assert.Equal("2/4", hire.LevelLabel.text);
	}

	[Fact]
	public void CallbackRunsAndUnknownRewardGivesNothing()
	{
		Play.City();
		PlayerPrefs.SetInt("SupersonicReward", 5);
		int ran = 0;
		VideoAdHandler.instance.ShowAdvertisement();
		// The first call passes no callback and the second passes one, so ran ends at 1 only if
		// the callback fires once and the call without a callback still completes.
		VideoAdHandler.instance.ShowAdvertisement(() => ran++);
		Assert.Equal(1, ran);
		Assert.Equal(0, Play.Saves.Money);
		Assert.Equal(1, Play.Saves.AttackSquadLevel);
		Assert.Empty(Shop.BuySoundSource.Played);
	}

	[Fact]
	public void NoVideoBeforeAdsInitialised()
	{
		Play.City();
		// With gameId cleared before the reload, ads are not ready in the new scene until its
		// first frame runs, so the first GetMoneySS pays nothing and the one after Frames(1) pays
		// 2500.
		Advertisement.gameId = null;
		Scenes.Load("city");
		Shop.GetMoneySS();
		Assert.Equal(0, Play.Saves.Money);
		Play.Frames(1);
		Shop.GetMoneySS();
		Assert.Equal(2500, Play.Saves.Money);
	}

	[Fact]
	public void BuyAdsAwayStaysUnpaidAndUnpauses()
	{
		Play.City();
		BuyAdsAwayMenu menu = Play.Hud.transform.Find("BuyAdsAwayMenu").GetComponent<BuyAdsAwayMenu>();
		menu.OpenMenu();
		Assert.True(Play.Saves.Pause);
		// Only requests added after this count are checked, so requests from earlier tests don't
		// count.
		int asked = Unibiller.Requests.Count;
		menu.BuyAdsAway();
		Assert.Equal("pack_8", Unibiller.Requests.Skip(asked).Single());
		Assert.False(Play.Saves.Pause);
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void BannerLoadsAndClickOpensServerLink()
	{
		Play.City();
		houseadnew ad = Play.Get<houseadnew>("HouseAd");
		Until(() => ad.GetComponent<UITexture>() != null);
		Assert.Same(ad.tempmat, ad.GetComponent<UITexture>().material);
		Assert.NotNull(((Texture2D)ad.tempmat.mainTexture).data);
		int opened = Application.OpenedURLs.Count;
		ad.gameObject.SendMessage("OnClick");
		Until(() => Application.OpenedURLs.Count > opened);
		Assert.Equal("http://adserver.example/landing.php?s=YOUR_BANNER_ID", Application.OpenedURLs.Last());
	}

	/// <summary>
	/// Polls up to 500 times, each time sleeping 20 ms and running one 0.05 s frame: about 10 s of
	/// wall time and 25 s of game time before the last Assert fails.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++) { Thread.Sleep(20); Play.Frames(1); }
		Assert.True(done());
	}
}
