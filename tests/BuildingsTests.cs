/*
 * Plays the attack, building-upgrade, hiring, bomb and assassin flows through the HUD menus. Each
 * test checks labels, popup text, saved money and building ownership. Attacks end about 5 s after
 * Attack, so AttackFor5s runs ceil(5.1 / 0.05) = 102 frames. The first test splits this into 98 +
 * 4 frames to show the result appears between 4.9 s and 5.1 s. Prices are checked both on labels
 * and by subtracting them from a starting balance set on Play.Saves.Money.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingsTests
{
	static AttackMenu Attack { get { return Play.Hud.AttackMenu.GetComponent<AttackMenu>(); } }
	static AttackCompletedMenu Done { get { return Play.Hud.AttackCompletedMenu.GetComponent<AttackCompletedMenu>(); } }
	static BuildingMenu Building { get { return Play.Hud.BuildingMenu.GetComponent<BuildingMenu>(); } }
	static HireGangstersMenu Hire { get { return Play.Hud.HireGangstersMenu.GetComponent<HireGangstersMenu>(); } }
	static AreaBuildingScript B(int id) { return Play.Get<AreaBuildingScript>("Building_ID_" + id); }
	static string PopUp { get { return Play.Get<UILabel>("PopUpLabel").text; } }

	static void AttackFor5s()
	{
		Attack.Attack();
		Play.Seconds(5.1f);
	}

	[Fact]
	public void WonAttackTakesBuildingAndLeadsToBuildingMenu()
	{
		Play.City();
		// The numbers below add up: of 7 members, 1 is lost, 5 stay as the captured building's
		// guards and 1 returns to the squad.
		Play.Saves.AttackSquadMembers = 7;
		Play.Walk(-35, 35);
		Assert.Equal("Resident", Attack.TitleLabel.text);
		Attack.Attack();
		Assert.True(Attack.WaitAMomentMenu.activeSelf);
		Assert.Contains(Play.Hud.SearchSound, Play.Hud.POPSoundSource.Played);
		Play.Seconds(4.9f);
		Assert.False(Play.Hud.AttackCompletedMenu.activeSelf);
		Play.Seconds(0.2f);
		Assert.False(Play.Hud.AttackMenu.activeSelf);
		Assert.False(Attack.WaitAMomentMenu.activeSelf);
		Assert.Equal("You won!", Done.TitleLabel.text);
		Assert.Equal("1", Done.gangstersKilled.text);
		Assert.Equal("1", Done.GangstersLost.text);
		Assert.Equal(1, B(1).OwnedByFamily);
		Assert.Equal(5, B(1).Guards);
		Assert.Equal(1, Play.Saves.AttackSquadMembers);
		Assert.Equal("3", Play.Get<UILabel>("HousesLabel").text);
		Done.OpenBuildingMenu();
		Assert.False(Play.Hud.AttackCompletedMenu.activeSelf);
		Assert.Equal("5/5", Building.BuildingGangsterAmmount.text);
	}

	[Fact]
	public void NoGangstersOnlyHintsAndLostAttackLeadsBackToAttackMenu()
	{
		Play.City();
		Play.Walk(15, 35);
		// With no squad members the attack only shows a hint and never starts; the squad is then
		// set to 2 for a real attack.
		Attack.Attack();
		Assert.Contains("hire", PopUp);
		Assert.False(Attack.WaitAMomentMenu.activeSelf);
		Play.Saves.AttackSquadMembers = 2;
		AttackFor5s();
		Assert.Equal("You lost!", Done.TitleLabel.text);
		Assert.Equal("1", Done.gangstersKilled.text);
		// Both members die, so the squad ends at 0 and building 6 stays with family 3, which has 2
		// guards left.
		Assert.Equal("2", Done.GangstersLost.text);
		Assert.Equal(3, B(6).OwnedByFamily);
		Assert.Equal(2, B(6).Guards);
		Assert.Equal(0, Play.Saves.AttackSquadMembers);
		// After a loss, OpenBuildingMenu returns to the same building's attack menu rather than a
		// building menu.
		Done.OpenBuildingMenu();
		Assert.Equal("Bank", Attack.TitleLabel.text);
		Attack.Retreat();
		Assert.False(Play.Hud.AttackMenu.activeSelf);
		Assert.False(Play.Saves.Pause);
	}

	[Fact]
	public void OwnedBuildingBuysGuardAndUpgrades()
	{
		Play.City();
		Play.Saves.Money = 10000;
		Play.Walk(-15, 35);
		// Building 3 starts at level 1 with 2 guards; a guard costs $250 and each first upgrade
		// costs $1000.
		Assert.Equal("1/3", Building.BuildingLevel.text);
		Assert.Equal("2", Building.GangsterLevel.text);
		Assert.Equal("150", Building.ProducingMoneyLabel.text);
		Assert.Equal("$250", Building.HireCost.text);
		Assert.Equal("$1000", Building.UpgradeGunCost.text);
		Assert.Equal("$1000", Building.UpgradeBuildingCost.text);
		Building.BuyGuard();
		Assert.Equal("3/5", Building.BuildingGangsterAmmount.text);
		Building.UpgradeGuardIG();
		Assert.Equal("3", Building.GangsterLevel.text);
		Assert.Equal("$1500", Building.UpgradeGunCost.text);
		Building.UpgradeBuildingIG();
		Assert.Equal("2/3", Building.BuildingLevel.text);
		Assert.Equal("300", Building.ProducingMoneyLabel.text);
		// 10000 - 250 - 1000 - 1000 leaves 7750.
		Assert.Equal(10000 - 250 - 1000 - 1000, Play.Saves.Money);
		Assert.Equal("550", Play.Get<UILabel>("IncomeLabel").text);
	}

	[Fact]
	public void BuildingMenuRefusesShortageAndMaximum()
	{
		Play.City();
		Play.Walk(-15, 35);
		// Money is 0 here, so all three purchases are refused and every value stays as it was.
		Building.BuyGuard();
		Building.UpgradeGuardIG();
		Building.UpgradeBuildingIG();
		Assert.Equal("Not enough money!", PopUp);
		Assert.Equal("2/5", Building.BuildingGangsterAmmount.text);
		Assert.Equal("2", Building.GangsterLevel.text);
		Assert.Equal("1/3", Building.BuildingLevel.text);
		Play.Saves.Money = 100000;
		// Over three rounds, guards go from 2 to 5 for 3 × 250. Guard level goes from 2 to 4 for
		// 1000 then 1500, and building level from 1 to 3 for 1000 then 2000; both third attempts
		// are refused. The last refusal sets the popup checked next.
		for (int i = 0; i < 3; i++)
		{
			Building.BuyGuard();
			Building.UpgradeGuardIG();
			Building.UpgradeBuildingIG();
		}
		Assert.Contains("building is already at the maximum", PopUp);
		Building.BuyGuard();
		Assert.Contains("maximum of 5 guards", PopUp);
		Building.UpgradeGuardIG();
		Assert.Contains("guards of this building are already", PopUp);
		// 100000 - 750 - 2500 - 3000 = 93750.
		Assert.Equal(100000 - 3 * 250 - 1000 - 1500 - 1000 - 2000, Play.Saves.Money);
		Assert.Equal("5/5", Building.BuildingGangsterAmmount.text);
		Assert.Equal("4", Building.GangsterLevel.text);
		Assert.Equal("3/3", Building.BuildingLevel.text);
	}

	[Fact]
	public void HiredGangstersTakeGunShopThenUpgradeAndAttackStronger()
	{
		Play.City();
		Play.Saves.Money = 7000;
		Hire.OpenMenu();
		Assert.True(Play.Saves.Pause);
		for (int i = 0; i < 10; i++) Hire.HireGangster();
		Assert.Equal("10", Hire.GangstersLabel.text);
		Hire.UpgradeGangstersIG();
		Assert.Contains("gun shop", PopUp);
		Assert.Equal("1/4", Hire.LevelLabel.text);
		Hire.CloseMenu();
		Assert.False(Play.Hud.HireGangstersMenu.activeSelf);
		// Capturing the building at this point is what lets the squad upgrade go through after the
		// retreat.
		Play.Walk(5, 35);
		AttackFor5s();
		Done.Retreat();
		Assert.False(Play.Hud.AttackCompletedMenu.activeSelf);
		Hire.OpenMenu();
		Hire.UpgradeGangstersIG();
		Assert.Equal("2/4", Hire.LevelLabel.text);
		// The 7000 covers exactly the ten hires and one upgrade; one gangster is left after the
		// attack.
		Assert.Equal(0, Play.Saves.Money);
		Hire.HireGangster();
		Assert.Equal("Not enough money!", PopUp);
		Assert.Equal("1", Hire.GangstersLabel.text);
		Hire.CloseMenu();
		Play.Walk(35, 35);
		AttackFor5s();
		Assert.Equal(1, B(8).OwnedByFamily);
		// The captured building's guard level follows the squad level, which was raised to 2.
		Assert.Equal(2, B(8).GuardsLevel);
	}

	[Fact]
	public void BombedFamiliesMakeNoAttackAndRefuseAnotherBomb()
	{
		Play.City();
		// 61 s is 1220 frames, just past the 01:00 day timer, so one day has run before all guards
		// are zeroed.
		Play.Seconds(61);
		AreaBuildingScript[] all = (AreaBuildingScript[])Object.FindObjectsOfType(typeof(AreaBuildingScript));
		foreach (AreaBuildingScript b in all) b.Guards = 0;
		// Owners are recorded after guards are zeroed, so any attack during the next day would
		// change them.
		int[] owners = all.Select(b => b.OwnedByFamily).ToArray();
		BombMenu bomb = Play.Hud.transform.Find("BombMenu").GetComponent<BombMenu>();
		Play.Saves.Money = 3500;
		bomb.OpenMenu();
		bomb.Bomb2();
		bomb.Bomb3();
		bomb.Bomb4();
		Assert.Contains("deactivated their operations for 1 day", PopUp);
		// 3500 - 500 means the three bombs cost 3000 together.
		Assert.Equal(500, Play.Saves.Money);
		bomb.Bomb2();
		// A second bomb on a family that is still stopped is refused.
		Assert.Contains("stopped for 1 days", PopUp);
		bomb.CloseMenu();
		Play.Seconds(61);
		// Even with no guards anywhere, the bombed families take no buildings during the next day.
		Assert.Contains("lost 0 buildings", PopUp);
		Assert.Equal(owners, all.Select(b => b.OwnedByFamily));
	}

	[Fact]
	public void AssassinStopsFamilyThreeDaysAndNeedsMoney()
	{
		Play.City();
		// The assassin menu reuses BombMenu; family 3 costs 2000 here, and family 4 is refused
		// with 1000 left.
		BombMenu bomb = Play.Hud.transform.Find("AssassinMenu").GetComponent<BombMenu>();
		Play.Saves.Money = 3000;
		bomb.OpenMenu();
		bomb.Bomb3();
		Assert.Equal(1000, Play.Saves.Money);
		bomb.Bomb4();
		Assert.Equal("Not enough money!", PopUp);
		bomb.CloseMenu();
		Play.Seconds(61);
		bomb.OpenMenu();
		bomb.Bomb3();
		// A day later family 3 still has 2 of its 3 days left. FD4 stays 0 because the family 4
		// purchase failed.
		Assert.Contains("stopped for 2 days", PopUp);
		Assert.Equal(0, PlayerPrefs.GetInt("FD4"));
	}
}
