/*
 * Each test drives a battle through the BattleTest helpers, either hitting an enemy with
 * NavalVesselMajorCrash or winning a level. It then checks vessel health and state, or the
 * PlayerData read back from the save file, and ends by asserting that no error or exception was
 * logged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules the battle jobs rest on: damage and sinking, level completion and rewards.
public class CombatTests : BattleTest
{
	[Fact]
	public void RepeatedHitsFromOneSourceCountOnceAndFishingBoatsDealNoDamage()
	{
		StartMission(LevelType.StoryMission, 2);
		HoldFire();
		NavalVesselControl target = Battle.enemyVessels[0];
		Assert.True(target.NavalVesselMajorCrash(10f, Player.thisTransform, target.thisTransform.position, Vector3.zero));
		// A second hit from the same source straight after is refused; once the Crash helper's hit
		// has landed in between, the player's hit counts again, so three hits of 10 leave health
		// at 70.
		Assert.False(target.NavalVesselMajorCrash(10f, Player.thisTransform, target.thisTransform.position, Vector3.zero));
		Assert.True(Crash(target, 10f));
		Assert.True(target.NavalVesselMajorCrash(10f, Player.thisTransform, target.thisTransform.position, Vector3.zero));
		Assert.Equal(70f, target.currentHealth, 3);
		// Two frames let the new boat run before its hit is tried; that hit is refused and health
		// stays at 70.
		GameObject boat = (GameObject)Object.Instantiate(Resources.Load("Ships/Ship_FishingBoat1Class"), new Vector3(500f, 0f, 0f), Quaternion.identity);
		Frames(2);
		Assert.False(target.NavalVesselMajorCrash(10f, boat.transform, target.thisTransform.position, Vector3.zero));
		Assert.Equal(70f, target.currentHealth, 3);
		NoExceptions();
	}

	[Fact]
	public void ZeroHealthFloatsBelowZeroSinksAndAWreckTakesNoMoreDamage()
	{
		StartMission(LevelType.StoryMission, 10);
		HoldFire();
		NavalVesselControl target = Battle.enemyVessels[0];
		Assert.True(Crash(target, 100f));
		// A hit that brings health to exactly zero leaves the vessel afloat. One more point sinks
		// it at -1 and takes it off the active list, and later hits are refused, so health stays
		// at -1.
		Assert.False(target.destroyed);
		Assert.True(target.NavalVesselMajorCrash(1f, Player.thisTransform, target.thisTransform.position, Vector3.zero));
		Assert.True(target.destroyed);
		Assert.DoesNotContain(target, NavalVesselControl.activeNavalVeseels);
		Assert.False(Crash(target, 10f));
		Assert.Equal(-1f, target.currentHealth, 3);
		Assert.True(RunUntil(() => target.brokenApart, 600));
		NoExceptions();
	}

	[Fact]
	public void CompletionKeepsOneHistoryEntryPerLocationAndType()
	{
		PlayerData data = FromMenu();
		data.playerProgress = 17;
		// Location 1 holds one entry of each type; winning ConvoyAmbush as variant 2 must replace
		// the variant 1 entry, moving it to the end and leaving two.
		data.historicLevelsData.Add(new GameLevelData { stratLocId = 1, levelType = LevelType.ConvoyAmbush, variant = 1 });
		data.historicLevelsData.Add(new GameLevelData { stratLocId = 1, levelType = LevelType.DefendOilWellLocation, variant = 1 });
		Play(data, LevelType.ConvoyAmbush, 2, VesselClass.FlowerClass);
		data.currentLevelsData.Add(data.currentlyPlayingLevel);
		LoadMission(data);
		HoldFire();
		WinAndContinue();
		List<GameLevelData> history = Saved().historicLevelsData;
		Assert.Equal(2, history.Count);
		Assert.Equal(2, history.Find(l => l.levelType == LevelType.ConvoyAmbush).variant);
		Assert.Equal(LevelType.ConvoyAmbush, history[history.Count - 1].levelType);
		NoExceptions();
	}

	[Fact]
	public void StoryMissionAtProgressFourteenGrantsTheTenchAndFlower()
	{
		PlayerData data = FromMenu();
		data.playerProgress = 14;
		int owned = data.vesselsPlayerHasBought.Count;
		Play(data, LevelType.StoryMission, 14);
		LoadMission(data);
		HoldFire();
		WinAndContinue();
		PlayerData saved = Saved();
		Assert.Equal(owned + 2, saved.vesselsPlayerHasBought.Count);
		Assert.Contains(saved.vesselsPlayerHasBought, v => v.vesselClass == VesselClass.TenchClass && v.vesselHealth == 100f);
		Assert.True(saved.tuteBreakOutMission);
		Assert.Equal(1, saved.playCount);
		NoExceptions();
	}
}
