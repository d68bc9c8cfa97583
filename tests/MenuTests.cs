/*
 * Tests for the main menu, driven through the same entry points a player uses. Each test seeds a
 * save file or starts clean, brings the program up to the menu, presses menu handlers directly and
 * then checks both the live `MainMenuControl` and what `Saved()` reads back from disk. `Reload`
 * reloads the "Menu" scene so a fresh menu instance re-reads the stored data, which is how
 * persistence is checked. The second group of tests covers the rules behind the features:
 * shortfall popups, exchange-rate limits, when income falls due, and how missions are generated at
 * the frontier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The menu's jobs, reached the way a player reaches them: the program's start (splash, then "Menu"),
// then the handler that the menu's button calls.
public class MenuTests : EngineTest
{
	/// <summary>
	/// Writes the save under the same file name the progress test expects to be absent on a clean
	/// start, so anything saved here is what the next menu loads.
	/// </summary>
	void Save(PlayerData data)
	{
		Write("PlayerDataInfo.dat", data);
	}


	// Starts the program (with this save, if any) and runs until the menu has started.
	MainMenuControl Menu(PlayerData save = null)
	{
		// A null save leaves whatever is already on disk, or nothing, so the menu starts from its
		// own defaults.
		if (save != null)
		{
			Save(save);
		}
		// Hands off to the other `Menu` overload with a condition that is always true and a limit
		// of 600.
		return Menu(() => true, 600);
	}

	/// <summary>
	/// Reloading "Menu" builds a new `MainMenuControl`, and the three frames let it start before
	/// the static `control` is read. Tests use `Assert.NotSame` to make sure they got the new
	/// instance and not the old one.
	/// </summary>
	MainMenuControl Reload()
	{
		SceneManager.LoadScene("Menu");
		Frames(3);
		return MainMenuControl.control;
	}

	[Fact]
	public void SplashLoadsTheMenuWithItsManagers()
	{
		// The program opens on "Splash", and both managers must already exist there, before the
		// menu is reached.
		StartGame();
		Assert.Equal("Splash", SceneManager.GetActiveScene().name);
		Assert.True(PluginManager.manager && MultiplayerManager.manager);
		MainMenuControl menu = Menu();
		Frames(200);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.True(PluginManager.manager && MultiplayerManager.manager);
		// The menu's data must be the plugin manager's own object, not a copy, so changes made in
		// the menu reach the manager.
		Assert.Same(menu.playerData, PluginManager.manager.playerdata);
		Assert.Equal(1, menu.playerData.playerProgress);
		NoExceptions();
	}

	[Fact]
	public void ProgressIsSavedAndReadBackByTheNextMenu()
	{
		// On a clean start there is no save file, so the progress of 1 checked next must come from
		// the menu creating and writing one.
		Assert.False(File.Exists(Path.Combine(dataPath, "PlayerDataInfo.dat")));
		MainMenuControl menu = Menu();
		Assert.Equal(1, Saved().playerProgress);
		Assert.True(File.Exists(Path.Combine(dataPath, "PlayerDataMultiplayerInfo.dat")));
		menu.playerData.oil = 321;
		menu.playerData.vesselsPlayerHasBought.Add(new VesselData(VesselClass.KiloClass, 77f));
		menu.SavePlayerData();
		// Edits are only written by `SavePlayerData`; the reloaded menu sees 321 oil and the
		// 77-health Kilo only because of that call.
		MainMenuControl next = Reload();
		Assert.NotSame(menu, next);
		Assert.Equal(321, next.playerData.oil);
		Assert.Equal(77f, next.playerData.vesselsPlayerHasBought.Find(v => v.vesselClass == VesselClass.KiloClass).vesselHealth);
		NoExceptions();
	}

	[Fact]
	public void SettingsSwitchesAreSavedAndReadBack()
	{
		MainMenuControl menu = Menu(Veteran());
		// The starting values are captured first so that each button can be checked as a toggle of
		// them, whatever they began as.
		bool audio = menu.gameplaySettingData.audioOn, shadows = menu.graphicSettingData.shadowsOn, fish = menu.graphicSettingData.fishOn;
		menu.volumeButtonpressed();
		menu.directSubmarineControlButton();
		menu.friendlyFireButton();
		menu.shadowsOnButton();
		menu.fishOnButton();
		MainMenuControl next = Reload();
		Assert.Equal(!audio, next.gameplaySettingData.audioOn);
		// Audio starting on is expected to give volume 0 after the toggle, and audio starting off
		// to give volume 1.
		Assert.Equal(audio ? 0f : 1f, AudioListener.volume);
		Assert.True(next.gameplaySettingData.directSubmarineControl);
		Assert.Equal(!shadows, next.graphicSettingData.shadowsOn);
		Assert.Equal(!fish, next.graphicSettingData.fishOn);
		NoExceptions();
	}

	[Fact]
	public void LanguageButtonsStepThroughTheLanguages()
	{
		MainMenuControl menu = Menu();
		List<string> languages = I2.Loc.LocalizationManager.GetAllLanguages(true);
		Assert.True(languages.Count > 1);
		int at = languages.IndexOf(I2.Loc.LocalizationManager.CurrentLanguage);
		menu.LanguageChangeRightButtonClick();
		// The right button wraps around: with three languages and the current one at index 2, the
		// next one is index 0. The left button must then return to the starting language.
		Assert.Equal(languages[(at + 1) % languages.Count], I2.Loc.LocalizationManager.CurrentLanguage);
		Assert.Equal(0, PlayerPrefs.GetInt("LanguageDefaultedToEnglish", -1));
		menu.LanguageChangeLeftButtonClick();
		Assert.Equal(languages[at], I2.Loc.LocalizationManager.CurrentLanguage);
		NoExceptions();
	}

	[Fact]
	public void CampaignMissionFromTheMapPlaysWithTheChosenFleetAndSpendsItsOil()
	{
		MainMenuControl menu = OpenFleetSelection(Veteran());
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.False(menu.LoadButton.activeSelf);
		Assert.Equal(1000, Saved().oil);
		// Starting with a Tench and a Flower is expected to cost 50 oil (1000 down to 950) and to
		// record location 2 as the level being played.
		StartWithFleet(menu, VesselClass.TenchClass, VesselClass.FlowerClass);
		Assert.Equal(1000 - 50, Saved().oil);
		Assert.Equal(2, Saved().currentlyPlayingLevel.stratLocId);
		// Waits up to 600 frames for the mission to spawn the player's current vessel and at least
		// one enemy.
		Assert.True(RunUntil(() => GamePlayManager.manager && NavalVesselControl.currentNavalVessel != null && GamePlayManager.manager.enemyVessels.Count > 0, 600));
		List<NavalVesselControl> fleet = GamePlayManager.manager.playerVessels;
		Assert.Equal(2, fleet.Count);
		Assert.Contains(fleet, v => v.vesselClass == VesselClass.TenchClass);
		Assert.Contains(fleet, v => v.vesselClass == VesselClass.FlowerClass);
		Assert.Contains(NavalVesselControl.currentNavalVessel, fleet);
		NoExceptions();
	}

	[Fact]
	public void AFrontierOfOneLocationOffersItsNeighboursForConquest()
	{
		PlayerData save = Veteran();
		// Leaves the save with a single owned location, and the test expects both location 0 and
		// location 2 to be offered for conquest from it.
		save.playerStratLocs.RemoveAt(0);
		MainMenuControl menu = Menu(save);
		menu.PlayButton();
		Frames(120);
		List<int> offered = menu.allMissionButton.FindAll(b => b.thisButtonLevelData.levelType == LevelType.ConquerStrategicLocation).ConvertAll(b => b.thisButtonLevelData.stratLocId);
		Assert.Contains(0, offered);
		Assert.Contains(2, offered);
		Assert.Contains(menu.playerData.currentLevelsData, level => level.stratLocId == 2);
		NoExceptions();
	}

	[Fact]
	public void RepairInAFleetSlotCostsDollarsAndRestoresHealth()
	{
		MainMenuControl menu = OpenFleetSelection(Veteran());
		int dollars = menu.playerData.dollars;
		VesselIconButtonScript tench = menu.listOfVesselIcon.Find(i => i.playerVesselsOfcertainClass.vesselClass == VesselClass.TenchClass);
		menu.AddVesselToRepairSlot(tench.gameObject);
		VesselHolderScript slot = menu.VesselHolder.Find(h => h.playerVesselsOfcertainClass.vesselClass == VesselClass.TenchClass);
		// The veteran Tench in the repair slot is expected to cost 120 dollars, which
		// `RepairVessel` takes while restoring health to 100.
		Assert.Equal(120, slot.RepairCost);
		slot.RepairVessel();
		PlayerData saved = Saved();
		Assert.Equal(dollars - 120, saved.dollars);
		Assert.Equal(100f, saved.vesselsPlayerHasBought.Find(v => v.vesselClass == VesselClass.TenchClass).vesselHealth);
		NoExceptions();
	}

	[Fact]
	public void StoreSellsAVesselForItsPrice()
	{
		MainMenuControl menu = Menu(Veteran());
		int dollars = menu.playerData.dollars;
		menu.BuyVesselsMap();
		VesselCanBuyButtonScript flower = menu.listOfVesselIconForCanBuy.Find(b => b.vesselClass == VesselClass.FlowerClass);
		menu.OpenPopUpAccordingly(flower);
		// A Flower costs 1000 dollars and is added next to the one already owned, giving two.
		menu.BuyVesselOfClass();
		PlayerData saved = Saved();
		Assert.Equal(dollars - 1000, saved.dollars);
		Assert.Equal(2, saved.vesselsPlayerHasBought.FindAll(v => v.vesselClass == VesselClass.FlowerClass).Count);
		NoExceptions();
	}

	[Fact]
	public void ExchangeMarketTradesDollarsAndOil()
	{
		MainMenuControl menu = Menu(Veteran());
		int dollars = menu.playerData.dollars;
		// At the veteran's trading volume, 100 dollars buy 95 oil, and trading 95 oil straight
		// back returns 95 dollars. Oil ends at 1000 + 95 - 95 - 5 = 995.
		menu.ExchangeDollarToOil();
		Assert.Equal(dollars - 100, Saved().dollars);
		Assert.Equal(1000 + 95, Saved().oil);
		menu.ExchangeOilToDollar();
		Assert.Equal(dollars - 100 + 95, Saved().dollars);
		Assert.Equal(995, Saved().oil);
		NoExceptions();
	}

	[Fact]
	public void DueIncomeIsCollectedFromTheMap()
	{
		PlayerData veteran = Veteran();
		// A location whose last income was two hours ago shows its income icon, worth 500, once
		// the map is open.
		veteran.playerStratLocs[1].lastTribunetime = DateTime.Now.AddHours(-2);
		MainMenuControl menu = Menu(veteran);
		int dollars = menu.playerData.dollars;
		menu.PlayButton();
		Frames(120);
		DollarTribuneScript tribune = menu.listOfDollerTribuneIcon.Find(t => t.dollarTribuneGameObject.activeSelf);
		Assert.Equal(500, tribune.amount);
		ClickOnMap(menu, tribune.transform);
		Frames(90);
		Assert.Equal(dollars + 500, Saved().dollars);
		Assert.False(tribune.dollarTribuneGameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void SocialButtonsReachTheirServicesAndQuitStopsTheProgram()
	{
		MainMenuControl menu = Menu(Veteran());
		int connects = 0;
		// Counts connection results from both social calls. The handler is removed before
		// asserting because the event is static and would otherwise stay subscribed.
		Action<GooglePlayConnectionResult> count = r => connects++;
		GooglePlayConnection.ActionConnectionResultReceived += count;
		menu.ShowAchievements();
		menu.ShowLeaderBoards();
		GooglePlayConnection.ActionConnectionResultReceived -= count;
		Assert.Equal(2, connects);
		menu.RateNowButtonClick();
		menu.ShareOnTwitter();
		// Rating and sharing are each expected to log one "OpenURL: " line.
		Assert.Equal(2, logs.FindAll(l => l.StartsWith("OpenURL: ")).Count);
		menu.QuitApplication();
		Assert.True(EngineHost.QuitRequested);
		NoExceptions();
	}

	// The rules the jobs rest on.

	[Fact]
	public void ShortfallsGetTheMenusOwnAnswers()
	{
		PlayerData veteran = Veteran();
		// A pending level is set so that `OkPlayMissionBrief` has a mission to check the 10 oil
		// against.
		veteran.currentlyPlayingLevel = new GameLevelData { stratLocId = 2, levelType = LevelType.ConquerStrategicLocation, variant = 1 };
		veteran.oil = 10;
		MainMenuControl menu = Menu(veteran);
		menu.OkPlayMissionBrief();
		Assert.True(menu.PopUpdontHaveEnoughtOil.activeSelf);
		menu.OkButtonDontHaveEnoughtOil();
		menu.playerData.oil = 1000;
		// The vessel list is copied before clearing it so the same entries can be put back for the
		// money checks.
		List<VesselData> fleet = new List<VesselData>(menu.playerData.vesselsPlayerHasBought);
		menu.playerData.vesselsPlayerHasBought.Clear();
		menu.OkPlayMissionBrief();
		Assert.True(menu.PopUpDontHaveEnoughVessel.activeSelf);
		// One frame later the scene is still "Menu" and oil is untouched, so refusing for lack of
		// vessels neither starts the mission nor charges for it.
		Frames(1);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1000, menu.playerData.oil);
		menu.playerData.vesselsPlayerHasBought.AddRange(fleet);
		menu.playerData.dollars = 50;
		menu.BuyVesselsVesseLSelection();
		menu.OpenPopUpAccordingly(menu.listOfVesselIconForCanBuy.Find(b => b.vesselClass == VesselClass.FlowerClass));
		menu.BuyVesselOfClass();
		Assert.True(menu.PopUpDontHaveEnoghtMoney.activeSelf);
		Assert.Equal(2, menu.playerData.vesselsPlayerHasBought.Count);
		menu.OkButtondontHaveEnoughtMoney();
		menu.backToVesselSection();
		// With 50 dollars the Tench repair is refused. The money popup shows, health stays at 40
		// and the dollars stay at 50.
		menu.AddVesselToRepairSlot(menu.listOfVesselIcon.Find(i => i.playerVesselsOfcertainClass.vesselClass == VesselClass.TenchClass).gameObject);
		menu.VesselHolder.Find(h => h.playerVesselsOfcertainClass.vesselClass == VesselClass.TenchClass).RepairVessel();
		Assert.True(menu.PopUpDontHaveEnoghtMoney.activeSelf);
		Assert.Equal(40f, fleet[0].vesselHealth);
		Assert.Equal(50, menu.playerData.dollars);
		NoExceptions();
	}

	[Fact]
	public void ExchangeRateSlidesWithTheVolumeTradedDownToItsFloorAndSmallBalancesAreSpentWhole()
	{
		MainMenuControl menu = Menu(Veteran());
		// The rate falls as the total traded grows: at 5000 traded, 100 dollars buy only 55 oil.
		// At 9950 they buy 15, and the total then reads 10000.
		menu.playerData.totalDollarEchange = 5000;
		menu.ExchangeDollarToOil();
		Assert.Equal(1000 + 55, menu.playerData.oil);
		menu.playerData.totalDollarEchange = 9950;
		menu.ExchangeDollarToOil();
		Assert.Equal(1055 + 15, menu.playerData.oil);
		Assert.Equal(10000, menu.playerData.totalDollarEchange);
		// A balance of 50 is spent whole at the floor rate, giving 50 / 15 = 3 oil by integer
		// division. Likewise, 60 oil is spent whole for 1 dollar.
		menu.playerData.dollars = 50;
		menu.ExchangeDollarToOil();
		Assert.Equal(0, menu.playerData.dollars);
		Assert.Equal(1070 + 50 / 15, Saved().oil);
		menu.playerData.oil = 60;
		menu.ExchangeOilToDollar();
		Assert.Equal(0, menu.playerData.oil);
		Assert.Equal(1, Saved().dollars);
		// At progress 16 the direct-control switch stays off and a toast containing "unlock" is
		// shown.
		menu.playerData.playerProgress = 16;
		menu.directSubmarineControlButton();
		Assert.False(menu.gameplaySettingData.directSubmarineControl);
		Assert.Contains("unlock", AndroidToast.LastText);
		NoExceptions();
	}

	[Fact]
	public void IncomeIsDueOnlyAfterItsTimeAndNotFromALocationUnderAttack()
	{
		PlayerData veteran = Veteran();
		// Income 30 minutes old is not yet due, so no icon shows.
		veteran.playerStratLocs[1].lastTribunetime = DateTime.Now.AddMinutes(-30);
		MainMenuControl menu = Menu(veteran);
		Frames(70);
		Assert.DoesNotContain(menu.listOfDollerTribuneIcon, t => t.dollarTribuneGameObject.activeSelf);
		veteran.playerStratLocs[1].lastTribunetime = DateTime.Now.AddMinutes(-61);
		// Income that is 61 minutes old is still held back while location 1 has a defend mission.
		// Once the mission is cleared and the save rewritten, exactly one icon shows, worth 500.
		veteran.currentLevelsData.Add(new GameLevelData { stratLocId = 1, levelType = LevelType.DefendStrategicLocation, variant = 1 });
		Save(veteran);
		menu = Reload();
		Frames(70);
		Assert.DoesNotContain(menu.listOfDollerTribuneIcon, t => t.dollarTribuneGameObject.activeSelf);
		veteran.currentLevelsData.Clear();
		Save(veteran);
		menu = Reload();
		Frames(70);
		Assert.Single(menu.listOfDollerTribuneIcon, t => t.dollarTribuneGameObject.activeSelf && t.amount == 500);
		NoExceptions();
	}

	[Fact]
	public void NewMissionsAreGeneratedAtTheFrontier()
	{
		MainMenuControl menu = Menu(Veteran());
		// The veteran's frontier is location 2, so both generated missions target it.
		List<GameLevelData> missions = Saved().currentLevelsData;
		Assert.Equal(2, missions.Count);
		Assert.All(missions, m => Assert.Equal(2, m.stratLocId));
		Assert.Contains(menu.allMissionButton, b => b.thisButtonLevelData.stratLocId == 2 && b.thisButtonLevelData.levelType == LevelType.ConquerStrategicLocation);
		PlayerData advanced = Saved();
		// Owning location 2 moves the frontier to location 3. Location 2 then offers an oil-well
		// mission instead of a conquest.
		advanced.playerStratLocs.Add(new StratLocData { stratLocId = 2, lastTribunetime = DateTime.Now });
		advanced.currentLevelsData.Clear();
		Save(advanced);
		menu = Reload();
		Assert.All(Saved().currentLevelsData, m => Assert.Equal(3, m.stratLocId));
		Assert.Contains(menu.allMissionButton, b => b.thisButtonLevelData.stratLocId == 3 && b.thisButtonLevelData.levelType == LevelType.ConquerStrategicLocation);
		Assert.DoesNotContain(menu.allMissionButton, b => b.thisButtonLevelData.stratLocId == 2 && b.thisButtonLevelData.levelType == LevelType.ConquerStrategicLocation);
		Assert.Contains(menu.allMissionButton, b => b.thisButtonLevelData.stratLocId == 2 && b.thisButtonLevelData.levelType == LevelType.ConquerOilWellLocation);
		// Refilling the frontier draws the last weighted mission type (treasure hunt) too.
		HashSet<LevelType> drawn = new HashSet<LevelType>();
		// Clearing before each call makes every refill draw a full new set. The test expects 100
		// rounds to produce a treasure hunt at least once.
		for (int i = 0; i < 100; i++)
		{
			menu.playerData.currentLevelsData.Clear();
			menu.MaintainRandomGeneratedLevelCount();
			drawn.UnionWith(menu.playerData.currentLevelsData.Select(m => m.levelType));
		}
		Assert.Contains(LevelType.TreasureHuntMission, drawn);
		NoExceptions();
	}
}
