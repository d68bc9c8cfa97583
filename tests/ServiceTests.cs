/*
 * Drives menu and battle handlers against the cloud save, billing and ad services and checks what
 * each grants and saves. Each test writes a veteran save, starts the program with Menu, which
 * waits for billing to connect, then reaches a service through the handlers a player would tap.
 * Battle brings the player into a fight and TenchInRepairSlot into the repair dialog. Test hooks
 * such as TestSetPaid and TestSetReady are set before the handler under test, so its paid or ready
 * branch is taken.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The outside services' jobs (cloud save, billing, ads), reached from the program's start through the
// handlers a player reaches, on the stand-ins: sign-in not connected, billing unpaid, ads not ready,
// unless the test itself sets a stand-in's test hook.
public class ServiceTests : EngineTest
{
	// A player past the tutorial (so sign-in is tried at start) with a damaged Tench and a Flower.
	void SaveVeteran(int oil)
	{
		PlayerData data = DefaultPlayerData();
		data.playerProgress = 17;
		data.dollars = 5000;
		data.oil = oil;
		data.currentlyPlayingLevel = new GameLevelData { stratLocId = 2, levelType = LevelType.ConquerStrategicLocation, variant = 1 };
		data.playerStratLocs.Add(new StratLocData { stratLocId = 0, lastTribunetime = DateTime.Now });
		data.playerStratLocs.Add(new StratLocData { stratLocId = 1, lastTribunetime = DateTime.Now });
		// The Tench at 40 health is the vessel the repair tests try to restore to 100; the Flower
		// at full health is the fleet used when oil runs short.
		data.vesselsPlayerHasBought.Add(new VesselData(VesselClass.TenchClass, 40f));
		data.vesselsPlayerHasBought.Add(new VesselData(VesselClass.FlowerClass, 100f));
		Write("PlayerDataInfo.dat", data);
	}


	// Starts the program and runs until the menu is up and the plugins have started (billing connected).
	static MainMenuControl Menu()
	{
		return Menu(() => AndroidInAppPurchaseManager.Client.IsConnected, 900);
	}

	/// <summary>
	/// Briefs a mission, starts it with both vessels, and waits within RunUntil's limit of 600
	/// until both battle managers exist; returns the battle's GameManager so the test can watch for
	/// a win or loss.
	/// </summary>
	static GameManager Battle(MainMenuControl menu)
	{
		PlayMission(menu);
		StartWithFleet(menu, VesselClass.TenchClass, VesselClass.FlowerClass);
		Assert.True(RunUntil(() => GameManager.manager && GamePlayManager.manager, 600));
		return GameManager.manager;
	}

	/// <summary>
	/// Goes from the purchase view back to the vessel section, puts the Tench icon in the repair
	/// slot, and returns the holder that shows the Tench so the test can call RepairVessel on it.
	/// </summary>
	static VesselHolderScript TenchInRepairSlot(MainMenuControl menu)
	{
		menu.BuyVesselsVesseLSelection();
		menu.backToVesselSection();
		menu.AddVesselToRepairSlot(menu.listOfVesselIcon.Find(i => i.playerVesselsOfcertainClass.vesselClass == VesselClass.TenchClass).gameObject);
		return menu.VesselHolder.Find(h => h.playerVesselsOfcertainClass.vesselClass == VesselClass.TenchClass);
	}

	[Fact]
	public void CloudRestoreAsksForSignInWhichAnswersNotConnected()
	{
		SaveVeteran(1000);
		// The handlers are attached before Menu so sign-in attempts at start are counted; before
		// then isolates the single attempt RestoreGameData adds.
		int connects = 0, cloudRequests = 0;
		GooglePlayConnection.ActionConnectionResultReceived += r => connects++;
		GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += r => cloudRequests++;
		MainMenuControl menu = Menu();
		Assert.True(connects > 0);
		int before = connects;
		menu.RestoreGameData();
		Assert.Equal(before + 1, connects);
		Assert.Equal("Login to Google Play Game Services to use Google Cloud Save Games", AndroidToast.LastText);
		Assert.Null(AndroidDialog.TestOpenDialog);
		// A local save still works, while no list of cloud saves is ever requested without
		// sign-in.
		menu.playerData.oil = 777;
		menu.SavePlayerData();
		Assert.Equal(777, Saved().oil);
		Assert.Equal(0, cloudRequests);
		Assert.False(PluginManager.manager.IsConnectedToGP());
		NoExceptions();
	}

	[Fact]
	public void PaidOilPackIsConsumedGrantedAndSaved()
	{
		SaveVeteran(1000);
		MainMenuControl menu = Menu();
		// With the tanker marked paid before the buy handler, the grant adds 15000 oil and
		// disables ads, so the label reads 1000 + 15000 = 16000.
		AndroidInAppPurchaseManager.TestSetPaid(PluginManager.tankerOfOil);
		menu.BuyTankerOfOil();
		PlayerData saved = Saved();
		Assert.Equal(1000 + 15000, saved.oil);
		Assert.True(saved.adsDisabled);
		Assert.Equal("16000", menu.oilLabel.text);
		NoExceptions();
	}

	[Fact]
	public void RewardedVideoPaysARepairOrTheMissingOil()
	{
		SaveVeteran(10);
		MainMenuControl menu = Menu();
		// Fifty dollars is too little for the repair, so RepairVessel opens the money popup, and
		// with an ad ready it offers the video button.
		menu.playerData.dollars = 50;
		Advertisement.TestSetReady(true);
		VesselHolderScript tench = TenchInRepairSlot(menu);
		tench.RepairVessel();
		Assert.True(menu.PopUpDontHaveEnoghtMoney.activeSelf && menu.videoAdButtonForRepair.activeSelf);
		menu.RepairVesselWithRewardedVideoClick();
		Assert.Equal(50, Saved().dollars);
		Assert.Equal(100f, Saved().vesselsPlayerHasBought.Find(v => v.vesselClass == VesselClass.TenchClass).vesselHealth);
		menu.OkButtondontHaveEnoughtMoney();
		// After this hook WatchAdForOil pays 50 oil a frame later: 10 + 50 = 60, and the oil popup
		// closes.
		RewardBasedVideoAd.TestLoadAndReward();
		PlayMission(menu);
		Assert.True(menu.PopUpdontHaveEnoughtOil.activeSelf && menu.videoAdButton.activeSelf);
		menu.WatchAdForOil();
		Frames(1);
		Assert.Equal(10 + 50, menu.playerData.oil);
		Assert.False(menu.PopUpdontHaveEnoughtOil.activeSelf);
		menu.OkPlayMissionBrief();
		// Only the Flower is started: its 50-oil charge leaves 60 - 50 = 10 saved, and the loading
		// scene opens.
		StartWithFleet(menu, VesselClass.FlowerClass);
		Frames(1);
		Assert.Equal("loadingScene", SceneManager.GetActiveScene().name);
		Assert.Equal(60 - 50, Saved().oil);
		NoExceptions();
	}

	[Fact]
	public void WonBattleShowsAnAdAndItsDisableAdsButtonBuysOil()
	{
		SaveVeteran(1000);
		Advertisement.TestSetReady(true);
		GameManager game = Battle(Menu());
		// A win shows the level-complete ad, which uses up the ready video and shows the
		// disable-ads button.
		Assert.True(RunUntil(() => game.LevelCompleted(), 60));
		Frames(60);
		Assert.Contains("Inside ShowLevelCompleteAd function", logs);
		Assert.False(Advertisement.IsReady("video"));
		Assert.True(game.disableAdsButtonVictory.activeSelf);
		// Paying for drums of oil through that button disables ads and adds 5000 to the 1000 - 50
		// left after the fleet's charge.
		AndroidInAppPurchaseManager.TestSetPaid(PluginManager.drumsOfOil);
		game.DisableAdsButtonClicked();
		Assert.True(Saved().adsDisabled);
		Assert.Equal(1000 - 50 + 5000, Saved().oil);
		Assert.False(game.disableAdsButtonVictory.activeSelf);
		NoExceptions();
	}

	// The rules the jobs rest on.

	[Fact]
	public void UnpaidPurchasesAndUnreadyAdsGrantNothing()
	{
		SaveVeteran(10);
		MainMenuControl menu = Menu();
		// No purchase hook is set, so none of the three buys grants oil or disables ads.
		menu.BuyDrumsOfOil();
		menu.BuyTankerOfOil();
		menu.BuyContainerOfOil();
		Assert.Equal(10, menu.playerData.oil);
		Assert.False(menu.playerData.adsDisabled);
		menu.playerData.dollars = 50;
		VesselHolderScript tench = TenchInRepairSlot(menu);
		tench.RepairVessel();
		Assert.False(menu.videoAdButtonForRepair.activeSelf);
		menu.RepairVesselWithRewardedVideoClick();
		Assert.Equal(40f, menu.playerData.vesselsPlayerHasBought.Find(v => v.vesselClass == VesselClass.TenchClass).vesselHealth);
		menu.OkButtondontHaveEnoughtMoney();
		PlayMission(menu);
		Assert.True(menu.PopUpdontHaveEnoughtOil.activeSelf);
		Assert.False(menu.videoAdButton.activeSelf);
		// With no rewarded video loaded, the ad handler neither pays nor closes the popup, and the
		// saved oil and dollars stay as they were.
		menu.WatchAdForOil();
		Frames(2);
		Assert.True(menu.PopUpdontHaveEnoughtOil.activeSelf);
		Assert.Equal(10, menu.playerData.oil);
		Assert.Equal(10, Saved().oil);
		Assert.Equal(50, Saved().dollars);
		NoExceptions();
	}

	[Fact]
	public void APurchasePaidButNotConsumedIsGrantedAtTheNextStart()
	{
		SaveVeteran(1000);
		// An earlier run was paid for a container of oil and ended before consuming it.
		AndroidInAppPurchaseManager.TestSetPaid(PluginManager.containerOfOil);
		// This leaves a paid, unconsumed container; the next Menu start consumes it and grants and
		// saves 50000 oil.
		AndroidInAppPurchaseManager.Client.Purchase(PluginManager.containerOfOil);
		MainMenuControl menu = Menu();
		Assert.Equal(1000 + 50000, Saved().oil);
		Assert.Equal(1000 + 50000, menu.playerData.oil);
		NoExceptions();
	}

	[Fact]
	public void ALostBattleCountsOnceTowardTheLevelCompleteAd()
	{
		SaveVeteran(1000);
		Advertisement.TestSetReady(true);
		GameManager game = Battle(Menu());
		Assert.True(RunUntil(() => game.LevelFailed(), 60));
		Frames(60);
		// One loss leaves the video unshown; the restarted level's second loss reaches the count
		// that shows the ad and uses it up.
		Assert.True(Advertisement.IsReady("video"));
		game.RestartButtonClicked();
		Assert.True(RunUntil(() => GameManager.manager && GameManager.manager != game, 60));
		Assert.True(RunUntil(() => GameManager.manager.LevelFailed(), 60));
		Frames(60);
		Assert.False(Advertisement.IsReady("video"));
		NoExceptions();
	}
}
