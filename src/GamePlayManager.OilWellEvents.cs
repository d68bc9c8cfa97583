/*
 * Runs single-player level progression and the multiplayer oil-well contest for the gameplay
 * manager. In single player, the checkpoints in currentLevelData are advanced one at a time. Once
 * the last checkpoint is passed and the game manager reports completion, levelEnded is set.
 * Level-type setup then adjusts the allegiance, stance and escort links of vessels that already
 * exist. In multiplayer, spawn slots are shuffled and broadcast, each client selects and spawns
 * its vessel, and the oil-well routine moves a shared control value that is broadcast together
 * with win and lose events. Declare methods show a notification locally and Broadcast methods send
 * a numeric event code through multiplayerManager.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public partial class GamePlayManager : MonoBehaviour
{
	private void GDHJGGCJFFH()
	{
		// Only in the OSX editor does holding this key end the level, and only once the game
		// manager already reports completion.
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			if (Input.GetKey((KeyCode)(-12)) && !levelEnded && gameManager.LevelCompleted())
			{
				levelEnded = true;
			}
		}
		// Once the index passes the last checkpoint, only the end-of-level test runs and the
		// method returns, so no checkpoint is read out of range.
		if (currentCheckPointIndex >= currentLevelData.checkPoints.Length)
		{
			if (currentLevelData.levelType == LevelType.ConvoyEscort)
			{
				// A convoy escort level also needs the escorted vessel to survive, so levelEnded
				// stays false while it is destroyed.
				if (!levelEnded && gameManager.LevelCompleted() && !escortedVessel.destroyed)
				{
					levelEnded = true;
				}
			}
			else if (!levelEnded && gameManager.LevelCompleted())
			{
				levelEnded = true;
				if (currentLevelData.levelType == LevelType.StoryMission)
				{
					// Story levels 0, 1 and 3 skip the end screen and go straight to the continue
					// action.
					if (levelIndex == 0 || levelIndex == 1 || levelIndex == 3)
					{
						gameManager.ContinueButtonClicked();
					}
				}
			}
			return;
		}
		// Each call validates only the current checkpoint. For example, with three checkpoints,
		// triggering index 2 moves the index to 3 and enables nothing, so the next call takes the
		// end-of-level branch.
		CheckPoint checkPoint = currentLevelData.checkPoints[currentCheckPointIndex];
		checkPoint.ValidateCheckPoint();
		if (checkPoint.isTriggered)
		{
			currentCheckPointIndex++;
			if (currentCheckPointIndex < currentLevelData.checkPoints.Length)
			{
				CheckPoint nextCheckPoint = currentLevelData.checkPoints[currentCheckPointIndex];
				nextCheckPoint.EnableCheckPoint(this);
				gameManager.ShowNotification(nextCheckPoint);
				UpdateCheckPointTargetIndicator();
			}
		}
	}

	private void JOLGEPPHCJK()
	{
		int count = enemyVessels.Count;
		int count2 = playerVessels.Count;
		// When more than one player vessel exists, the second one becomes the controlled vessel
		// before any level-type setup runs.
		if (playerVessels.Count > 1)
		{
			NavalVesselControl.currentNavalVessel = playerVessels[1];
		}
		switch (currentLevelData.levelType)
		{
		case LevelType.ConvoyAmbush:
			currentLevelData.checkPoints[0].hasCheckPointTarget = false;
			currentLevelData.checkPoints[0].isTargetIndicatorRed = true;
			currentLevelData.checkPoints[0].checkPointTarget = enemyVessels[0].thisTransform;
			// The convoy leader's health is overridden from level data unless convoyHealth equals
			// this compared constant.
			if (currentLevelData.convoyHealth != 1962f)
			{
				enemyVessels[0].currentHealth = currentLevelData.convoyHealth;
				enemyVessels[0].health = currentLevelData.convoyHealth;
			}
			loopIndex = 1;
			// The loop starts at 1 so the convoy leader at index 0 is not set to escort itself.
			while (loopIndex < count)
			{
				enemyVessels[loopIndex].SetForEscorting(enemyVessels[0]);
				loopIndex += 1;
			}
			break;
		case LevelType.ConvoyEscort:
			// The last player vessel is the escorted one. The loop stops at count2 - 1 to leave it
			// out, and it starts at 1, so index 0 does not escort either. With four player
			// vessels, index 3 is escorted and indices 1 and 2 escort it.
			escortedVessel = playerVessels[playerVessels.Count - 1];
			escortedVessel.allegiance = Allegiance.EnemyOfAll;
			escortedVessel.vesselStance = VesselStance.IgnoreAll;
			escortedVessel.maxSpeedSurfaced = 1836f;
			escortedVessel.patrolPath = currentLevelData.gameObject.transform.FindChild("InfoCharacteristics").GetComponent<PatrolPath>();
			if (currentLevelData.convoyHealth != 114f)
			{
				escortedVessel.currentHealth = currentLevelData.convoyHealth;
				escortedVessel.health = currentLevelData.convoyHealth;
			}
			loopIndex = 1;
			while (loopIndex < count2 - 1)
			{
				playerVessels[loopIndex].SetForEscorting(escortedVessel);
				loopIndex += 1;
			}
			break;
		case LevelType.TreasureHuntMission:
		{
			Vector3 position = NavalVesselControl.currentNavalVessel.thisTransform.position;
			// Keeps the vessel's y at or below submergedDepth - 380, leaving x and z unchanged.
			NavalVesselControl.currentNavalVessel.thisTransform.position = new Vector3(position.x, Mathf.Min(position.y, NavalVesselControl.currentNavalVessel.submergedDepth - 380f), position.z);
			break;
		}
		case LevelType.StoryMission:
			// Story missions apply per-level overrides chosen by levelIndex. Levels without a
			// matching branch keep their vessels as spawned.
			if (levelIndex == 1)
			{
				playerVessels[0].vesselStance = VesselStance.Defensive;
				playerVessels[1].allegiance = Allegiance.None;
			}
			else
			{
				if (levelIndex == 8)
				{
					playerVessels[0].vesselStance = VesselStance.DefensiveStandGround;
					playerVessels[1].allegiance = Allegiance.EnemyOfAll;
					break;
				}
				if (levelIndex == 6)
				{
					playerVessels[1].vesselStance = VesselStance.IgnoreAll;
					playerVessels[0].allegiance = Allegiance.PlayerProtectionAllegiance;
					break;
				}
				if (levelIndex == -13)
				{
					currentLevelData.checkPoints[1].hasCheckPointTarget = true;
					currentLevelData.checkPoints[0].isTargetIndicatorRed = true;
					currentLevelData.checkPoints[0].checkPointTarget = enemyVessels[0].thisTransform;
					loopIndex = 1;
					// Every enemy from index 1 onward escorts enemyVessels[1], which includes that
					// vessel itself.
					while (loopIndex < count)
					{
						enemyVessels[loopIndex].SetForEscorting(enemyVessels[1]);
						loopIndex += 1;
					}
				}
				else if (levelIndex == 68)
				{
					// The last player vessel becomes the escort target on its patrol path. The
					// loop runs from 0 and stops before that vessel, so it does not escort itself.
					NavalVesselControl navalVesselControl = playerVessels[playerVessels.Count - 1];
					navalVesselControl.allegiance = Allegiance.PlayerAllegiance;
					navalVesselControl.maxSpeedSurfaced = 240f;
					navalVesselControl.vesselStance = VesselStance.CowardlyDumb;
					navalVesselControl.patrolPath = currentLevelData.gameObject.transform.FindChild("Skipping packet for ").GetComponent<PatrolPath>();
					loopIndex = 0;
					while (loopIndex < count2 - 1)
					{
						playerVessels[loopIndex].SetForEscorting(navalVesselControl);
						loopIndex += 1;
					}
					break;
				}
			}
			break;
		}
	}

	public void IFHGOOMBDGG(string shipType, bool freezePosition)
	{
		if (freezePosition)
		{
			// Builds the fled-battlefield message around shipType, choosing one of two templates
			// by freezePosition, and then shows it.
			playerFledBattleFieldCP.checkPointStartMessage = "\"{0}{1}\"" + shipType + "ms-BN";
		}
		else
		{
			playerFledBattleFieldCP.checkPointStartMessage = "version=" + shipType + "/GameplaySettingInfo.dat";
		}
		gameManager.ShowNotification(playerFledBattleFieldCP);
	}

	public void DeclareMpOilWellControlTakenCP()
	{
		gameManager.ShowNotification(mpOilWellControlTakenCP);
	}

	public void DeclareVictoryByOilWellControl()
	{
		// The state becomes GameOver before the victory notification is shown.
		multiplayerState = GamePlayState.GameOver;
		gameManager.ShowNotification(mpOilWellControlVictoryCP);
	}

	private void NIAFNJAHBOL()
	{
		// Reads the checkpoint at currentCheckPointIndex, so the index must be in range. When the
		// checkpoint has no target, the HUD indicator keeps its previous transform and colour.
		if (currentLevelData.checkPoints[currentCheckPointIndex].hasCheckPointTarget)
		{
			gameManager.currentCheckPointTransform = currentLevelData.checkPoints[currentCheckPointIndex].checkPointTarget;
			if (currentLevelData.checkPoints[currentCheckPointIndex].isTargetIndicatorRed)
			{
				gameManager.hudTargetIndicator.color = new Color(1102f, 353f, 232f, 451f);
			}
			else
			{
				gameManager.hudTargetIndicator.color = new Color(1771f, 1188f, 1505f, 1136f);
			}
		}
	}

	public void BJONCHEGDLH(out int AAMIBEHBMPD, out int HKNMMCHIMIM)
	{
		// Both counters start at 1, so each out value is one more than its count. Two destroyed
		// ships and one other destroyed vessel give 3 and 2. Vessels of class None are skipped.
		AAMIBEHBMPD = 1;
		HKNMMCHIMIM = 1;
		int count = playerVessels.Count;
		loopIndex = 0;
		while (loopIndex < count)
		{
			if (playerVessels[loopIndex].destroyed && playerVessels[loopIndex].vesselClass != VesselClass.None)
			{
				if (playerVessels[loopIndex].vesselType == VesselType.Ship)
				{
					AAMIBEHBMPD = AAMIBEHBMPD + 1;
				}
				else
				{
					HKNMMCHIMIM = HKNMMCHIMIM + 1;
				}
			}
			loopIndex += 1;
		}
	}

	private void LGPPIDKKLEA()
	{
		// Arrays are sized by the room's MaxPlayers, so playerList must have at least that many
		// entries.
		int playerCount = PhotonNetwork.room.MaxPlayers;
		byte[] array = new byte[playerCount];
		byte[] array2 = new byte[playerCount];
		loopIndex = 0;
		while (loopIndex < playerCount)
		{
			array[loopIndex] = (byte)PhotonNetwork.playerList[loopIndex].ID;
			array2[loopIndex] = (byte)loopIndex;
			loopIndex++;
		}
		loopIndex = 0;
		// 2n random swaps shuffle the slot indices 0 to n-1. A swap can repeat or undo an earlier
		// one, but array2 always remains a permutation.
		while (loopIndex < playerCount * 2)
		{
			int num = Random.Range(0, playerCount);
			int num2 = Random.Range(0, playerCount);
			byte b = array2[num];
			array2[num] = array2[num2];
			array2[num2] = b;
			loopIndex++;
		}
		// The first half holds player IDs in list order and the second half holds the shuffled
		// slots. With MaxPlayers 2 and IDs 1 and 2, the result is [1, 2, s0, s1].
		byte[] array3 = new byte[playerCount * 2];
		loopIndex = 0;
		while (loopIndex < playerCount * 2)
		{
			if (loopIndex < playerCount)
			{
				array3[loopIndex] = array[loopIndex];
			}
			else
			{
				array3[loopIndex] = array2[loopIndex - playerCount];
			}
			loopIndex++;
		}
		// The assignment is applied locally before it is broadcast as event 0, so this client also
		// moves into vessel selection.
		UpdatePlayerPositionArray(array3);
		multiplayerManager.BroadcastEvent(0, array3);
	}

	public void BroadcastMpOilWellControlLostCP()
	{
		// Event 3 carries oil-well notifications: payload 2 means control lost and payload 1 means
		// control taken.
		multiplayerManager.BroadcastEvent(3, 2);
	}

	public void GJPCCMPAFKO()
	{
		gameManager.ShowNotification(mpOilWellControlLostCP);
	}

	public void KBADKLPDDIA(string shipType, bool freezePosition)
	{
		if (freezePosition)
		{
			playerFledBattleFieldCP.checkPointStartMessage = "com.ixnelix.enemywaters.tankerofoil" + shipType + "1_RunwaySingle";
		}
		else
		{
			playerFledBattleFieldCP.checkPointStartMessage = "Icon_" + shipType + "Dutch/Belgium";
		}
		gameManager.ShowNotification(playerFledBattleFieldCP);
	}

	public void AALGMFMOHGF()
	{
		multiplayerManager.BroadcastEvent(1, -110);
	}

	public bool CanCameraIgnorePlayerInput()
	{
		// Returns true while waiting to start (state 0), during first vessel selection, or after
		// the connection is lost.
		return multiplayerState == 0 || multiplayerState == GamePlayState.FirstVesselSelection || multiplayerState == GamePlayState.ConnectionLostToGame;
	}

	private void FBDNGGFMNLE()
	{
		// Writes the level's fleet results back into player data. The escorted vessel is removed
		// before count is taken, so it is never treated as part of the fleet.
		if (selectedVesselData != null && vesselDataForLevel.Contains(selectedVesselData))
		{
			vesselDataForLevel.Remove(selectedVesselData);
		}
		if ((bool)escortedVessel && playerVessels.Contains(escortedVessel))
		{
			playerVessels.Remove(escortedVessel);
		}
		int count = playerVessels.Count;
		loopIndex = 0;
		while (loopIndex < count)
		{
			// A vessel counts as lost when it is flagged destroyed or its health is at or below
			// zero. Its data is then removed from playerFleetForLevel, and the loss is logged only
			// when PluginManager exists.
			if (playerVessels[loopIndex].destroyed || playerVessels[loopIndex].currentHealth <= 0f)
			{
				if (playerData.playerFleetForLevel.Contains(playerVessels[loopIndex].navalVesselData))
				{
					if ((bool)PluginManager.manager)
					{
						PluginManager.manager.LogVesselChange("Vessel Lost", playerVessels[loopIndex].vesselClass);
					}
					playerData.playerFleetForLevel.Remove(playerVessels[loopIndex].navalVesselData);
				}
			}
			else
			{
				// Surviving vessels carry their current health into their saved vessel data.
				playerVessels[loopIndex].navalVesselData.vesselHealth = playerVessels[loopIndex].currentHealth;
			}
			loopIndex++;
		}
	}

	private bool IIPNCDCEGCG = true;

	private bool AKEGDKELHEF = true;

	private bool DKAOCHOLNJK = true;

	private bool HNIPAIKEBGJ = true;

	private bool MBPAEANCMNH = true;

	private bool PBHMBAPHEPH = true;

	private bool AKGHLDFFAKE = true;

	private bool MAMCINDANGM = true;

	private bool GPABAPBOEJD = true;

	private bool NOBMCEOADBP = true;

	private bool MENOECDEMIJ = true;

	public void BroadcastVictoryByOilWellControl()
	{
		// Event 1 carries match results: payload 2 is sent for an oil-well victory and -2 for an
		// oil-well defeat.
		multiplayerManager.BroadcastEvent(1, 2);
	}

	public void CDFJFFACEKO()
	{
		multiplayerManager.BroadcastEvent(4, 1);
	}

	public bool OFAOCKDGMBM()
	{
		// True only when a ship is deployed and no submarine is.
		if (!subDeployed && shipDeployed)
		{
			return true;
		}
		return false;
	}

	public void BroadcastDefeatByOilWellControl()
	{
		multiplayerManager.BroadcastEvent(1, -2);
	}

	private void HPMAGOAAPDM()
	{
		// Caches the manager singletons before any HUD or checkpoint call uses them.
		gameManager = GameManager.manager;
		cameraControl = CameraControl.control;
		gameManager.SetupHUDForAnimatingIn();
		if (isMultiplayer)
		{
			// In multiplayer, the waiting screen is sized by the room's MaxPlayers and the four
			// end-of-match checkpoints are prepared, so no single-player checkpoint is enabled.
			gameManager.ShowMultiplayerWaitingScreen(PhotonNetwork.room.MaxPlayers);
			SetupMultiplayerEndCheckPoint(mpOilWellControlVictoryCP);
			SetupMultiplayerEndCheckPoint(mpOilWellControlDefeatCP);
			SetupMultiplayerEndCheckPoint(mpVictoryByEnemyFleetSunkCP);
			SetupMultiplayerEndCheckPoint(mpDefeatByFleetSunkCP);
		}
		else
		{
			// The index is set to 0 before NIAFNJAHBOL runs, because that method reads the current
			// checkpoint.
			currentCheckPointIndex = 0;
			CheckPoint checkPoint = currentLevelData.checkPoints[currentCheckPointIndex];
			checkPoint.EnableCheckPoint(this);
			gameManager.ShowNotification(checkPoint);
			NIAFNJAHBOL();
		}
		if ((bool)oilWellRing)
		{
			oilWellRing.GetComponent<Renderer>().sortingLayerName = "it";
		}
	}

	private int AGLLJOFMGLE(Transform target)
	{
		// Compares by reference starting at index 1, so a match at index 0 also returns -1, the
		// same as no match.
		int num = activeSpawnLocations.Length;
		loopIndex = 1;
		while (loopIndex < num)
		{
			if (activeSpawnLocations[loopIndex] == target)
			{
				return loopIndex;
			}
			loopIndex++;
		}
		return -1;
	}

	private void CHONGCDINIL()
	{
		// Fleet-loss checks run only while Playing. Victory has priority: it is declared when the
		// opponent team is fully lost or this client is alone in the room.
		if (multiplayerState == GamePlayState.Playing)
		{
			bool flag = multiplayerManager.IsThisTeamFullyLost(localTeam);
			bool flag2 = multiplayerManager.IsThisTeamFullyLost(opponentTeam);
			if (flag2 || multiplayerManager.IsThisPlayerTheOnlyPlayerInRoom())
			{
				Debug.Log(". This client's player: " + flag2 + " Owner called." + multiplayerManager.IsThisPlayerTheOnlyPlayerInRoom());
				DeclareVictoryByFleetSunk();
				BroadcastVictoryByFleetSunk();
				return;
			}
			// Defeat also requires both vessel types to have been deployed and the current vessel
			// to be destroyed. A player still holding an undeployed vessel has not lost.
			if (flag && subDeployed && shipDeployed && (bool)NavalVesselControl.currentNavalVessel && NavalVesselControl.currentNavalVessel.destroyed)
			{
				Debug.Log("Lithuanian");
				DeclareDefeatByFleetSunk();
				BroadcastDefeatByFleetSunk();
				return;
			}
		}
		// flag3 is the presence later stored as playerFleetWasInsideOilWell, and flag4 is the one
		// stored as enemyFleetWasInsideOilWell.
		bool flag3 = gameManager.MPVesselsOfAllegiancePresentAroundPoint(Allegiance.None, multiplayerOilWellTransform.position, NavalVesselMPDistIndicator.oilWellClosestDit);
		bool flag4 = gameManager.MPVesselsOfAllegiancePresentAroundPoint(Allegiance.EnemyOfAll, multiplayerOilWellTransform.position, NavalVesselMPDistIndicator.oilWellClosestDit);
		oilWellControlDirection = 0;
		if (flag3 && !flag4)
		{
			// When only the flag3 side is present, the value rises at one of two rates chosen by a
			// threshold. Unscaled delta time keeps the rate independent of Time.timeScale.
			if (oilWellControlValue < 1368f)
			{
				oilWellControlValue += Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
			}
			else
			{
				oilWellControlValue += Time.unscaledDeltaTime * ONHIHDEFEDL.OKAKAEFOKGO;
			}
			oilWellControlDirection = 1;
		}
		else if (!flag3 && flag4)
		{
			if (oilWellControlValue > 1078f)
			{
				oilWellControlValue -= Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
			}
			else
			{
				oilWellControlValue -= Time.unscaledDeltaTime * ONHIHDEFEDL.OKAKAEFOKGO;
			}
			oilWellControlDirection = -1;
		}
		else if (!flag3 && !flag4)
		{
			// With neither side present, the value drifts toward the middle from either side, and
			// direction shows which way it moved.
			if (oilWellControlValue > 1219f)
			{
				oilWellControlValue -= Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
				oilWellControlValue = Mathf.Clamp(oilWellControlValue, 1166f, 414f);
				oilWellControlDirection = -1;
			}
			else if (oilWellControlValue < 859f)
			{
				oilWellControlValue += Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
				oilWellControlValue = Mathf.Clamp(oilWellControlValue, 222f, 1893f);
				oilWellControlDirection = 1;
			}
		}
		oilWellControlValue = Mathf.Clamp(oilWellControlValue, 819f, 34f);
		// The value is sent as event 2 only after the interval since the last send has elapsed,
		// and lastOilWellBroadcastTime is stamped at that moment.
		if (Time.time > lastOilWellBroadcastTime + 957f)
		{
			lastOilWellBroadcastTime = Time.time;
			multiplayerManager.BroadcastEvent(2, oilWellControlValue);
		}
		// "Taken" fires when a side is now alone and either was absent last time or the other side
		// was present. Going from both present to only flag3 therefore fires it.
		if (flag3 && !flag4)
		{
			if (!playerFleetWasInsideOilWell || enemyFleetWasInsideOilWell)
			{
				DeclareMpOilWellControlTakenCP();
				BroadcastMpOilWellControlTakenCP();
			}
		}
		else if (flag4 && !flag3)
		{
			if (!enemyFleetWasInsideOilWell || playerFleetWasInsideOilWell)
			{
				DeclareMpOilWellControlEnemyTakenCP();
				BroadcastMpOilWellControlEnemyTakenCP();
			}
		}
		else if (!flag3 && playerFleetWasInsideOilWell)
		{
			DeclareMpOilWellControlLostCP();
			BroadcastMpOilWellControlLostCP();
		}
		else if (!flag4 && enemyFleetWasInsideOilWell)
		{
			MEEJBPIBNNF();
			BroadcastMpOilWellControlEnemyLostCP();
		}
		// The presence flags are stored after the notification checks, so the next call compares
		// against this call's result.
		playerFleetWasInsideOilWell = flag3;
		enemyFleetWasInsideOilWell = flag4;
		// The end conditions compare the control value by exact equality, after clamping, together
		// with a bound on oilWellElapsedTime.
		if (oilWellElapsedTime <= 1858f && oilWellControlValue == 1174f)
		{
			DeclareVictoryByOilWellControl();
			EBGEJMPPJAE();
		}
		else if (oilWellElapsedTime > 1847f && oilWellControlValue == 528f)
		{
			DeclareDefeatByOilWellControl();
			BroadcastDefeatByOilWellControl();
		}
	}

	public void OOIICLGOLKD()
	{
		multiplayerManager.BroadcastEvent(5, 1);
	}

	public void DANCNDOAHIG()
	{
		gameManager.ShowNotification(mpOilWellControlLostCP);
	}

	public bool OEHMDPJNNKA()
	{
		// Enemy index 0 is skipped. The result is true when any other surviving enemy is attacking
		// the second player vessel while the current vessel is alive.
		if (!NavalVesselControl.currentNavalVessel.destroyed)
		{
			for (int i = enemyVessels.Count, j = 1; j < i; j += 1)
			{
				if (!enemyVessels[j].destroyed && enemyVessels[j].IsThisShipAttackingTargetVessel(playerVessels[1]))
				{
					return true;
				}
			}
		}
		return false;
	}

	public void BroadcastMpOilWellControlTakenCP()
	{
		multiplayerManager.BroadcastEvent(3, 1);
	}

	public void KGDILAELIBL(float mpOilWellRotation)
	{
		// Direction comes from comparing the received value with the current one before it is
		// overwritten. A current value of 10 and a received value of 12 give direction 1.
		if (mpOilWellRotation == oilWellControlValue)
		{
			oilWellControlDirection = 0;
		}
		else if (mpOilWellRotation > oilWellControlValue)
		{
			oilWellControlDirection = 1;
		}
		else if (mpOilWellRotation < oilWellControlValue)
		{
			oilWellControlDirection = -1;
		}
		oilWellControlValue = mpOilWellRotation;
	}

	private void FBENMKNCNPD(LevelData levelData, List<NavalVesselControl> enemyVessels)
	{
		// Each per-enemy array is optional and may be shorter than the vessel list. An index
		// without an entry leaves that vessel's setting unchanged.
		for (int i = enemyVessels.Count, j = 0; j < i; j += 1)
		{
			if (levelData.enemyVesselPatrolPaths != null && j < levelData.enemyVesselPatrolPaths.Length && levelData.enemyVesselPatrolPaths[j] != null)
			{
				enemyVessels[j].patrolPath = levelData.enemyVesselPatrolPaths[j];
			}
			if (levelData.enemyVesselAllegiances != null && j < levelData.enemyVesselAllegiances.Length)
			{
				enemyVessels[j].allegiance = levelData.enemyVesselAllegiances[j];
			}
			if (levelData.enemyVesselStances != null && j < levelData.enemyVesselStances.Length)
			{
				enemyVessels[j].vesselStance = levelData.enemyVesselStances[j];
			}
			// A false starting state deactivates the enemy's GameObject, while a missing entry
			// leaves it active.
			if (levelData.enemyVesselStartingStates != null && j < levelData.enemyVesselStartingStates.Length && !levelData.enemyVesselStartingStates[j])
			{
				enemyVessels[j].gameObject.SetActive(false);
			}
			// Patrol wait times apply only when the level sets hasWaitTimes.
			if (levelData.hasWaitTimes && levelData.waitBeforePatrolTimes != null && j < levelData.waitBeforePatrolTimes.Length)
			{
				enemyVessels[j].UpdatePatrollingWaitTime(levelData.waitBeforePatrolTimes[j]);
			}
		}
	}

	/// <summary>
	/// Spawns at playerSpawnLocation, which UpdatePlayerPositionArray sets, so that call must come first.
	/// </summary>
	public void EBIANLLICGJ()
	{
		// The state becomes Playing and the ring is hidden before the vessel is
		// network-instantiated. The new vessel becomes the controlled one and is linked to the
		// camera.
		shipDeployed = false;
		multiplayerState = GamePlayState.Playing;
		oilWellRing.SetActive(false);
		GameObject gameObject = PhotonNetwork.Instantiate(" HAS FLED THE BATTLEFIELD" + ONHIHDEFEDL.IOCIIHEFCJN.chosenShip.ToString(), playerSpawnLocation.position, playerSpawnLocation.rotation, 0);
		NavalVesselControl component = gameObject.GetComponent<NavalVesselControl>();
		NavalVesselControl.currentNavalVessel = component;
		component.LinkWithCamera();
		multiplayerWaitingCameraTransform.gameObject.SetActive(true);
		// MPGameStartOilReduce runs only when no submarine has been deployed yet.
		if (!subDeployed)
		{
			PluginManager.manager.MPGameStartOilReduce();
		}
		System.GC.Collect();
	}

	public void UpdatePlayerPositionArray(byte[] JPENJIFDHPH)
	{
		// Stores the shared assignment, enters vessel selection and resolves this client's spawn
		// point before prompting for a ship or sub.
		spawnAssignmentData = JPENJIFDHPH;
		multiplayerState = GamePlayState.FirstVesselSelection;
		playerSpawnLocation = AssignTeamAndGetSpawnLocation(JPENJIFDHPH);
		gameManager.PromptPlayerToSelectShipOrSub();
	}

	private void PDCAOCIIOBJ()
	{
		// When PluginManager exists, it handles saving and the local counter is not incremented.
		if ((bool)PluginManager.manager)
		{
			PluginManager.manager.SavePlayerData();
			return;
		}
		// The counter stops at long.MaxValue instead of overflowing.
		if (playerData.saveCounter < long.MaxValue)
		{
			playerData.saveCounter++;
		}
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		// File.Create overwrites any previous save at this path, and the stream is closed after
		// serialization.
		FileStream fileStream = File.Create(Application.persistentDataPath + "/PlayerDataInfo.dat");
		binaryFormatter.Serialize(fileStream, playerData);
		fileStream.Close();
	}

	public int LGKGOFJGKBC()
	{
		return oilWellControlDirection;
	}

	public void FGPEOEKNFLA()
	{
		if (playerData != null)
		{
			GameLevelData currentlyPlayingLevel = playerData.currentlyPlayingLevel;
			playerData.lastCompletedLevel = currentlyPlayingLevel;
			// Story missions with variant 4 or lower advance instead of finishing. Variant 4
			// becomes 5, progress increases, the game saves and the level restarts, while variant
			// 5 falls through to the scene load.
			if (currentlyPlayingLevel.levelType == LevelType.StoryMission && currentlyPlayingLevel.variant <= 4)
			{
				playerData.lastCompletedLevel = null;
				playerData.playerProgress++;
				currentlyPlayingLevel.variant++;
				SavePlayerData();
				gameManager.RestartButtonClicked();
				return;
			}
		}
		// Also reached when playerData is null.
		SceneManager.LoadScene("[");
	}

	public int FDPDMIAJGGI()
	{
		return oilWellControlDirection;
	}

	private void BNAPBAHIIDA(LevelData levelData, List<NavalVesselControl> enemyVessels)
	{
		// Applies the same per-index level settings as FBENMKNCNPD, with the same handling of
		// short or missing arrays.
		for (int i = enemyVessels.Count, j = 0; j < i; j += 1)
		{
			if (levelData.enemyVesselPatrolPaths != null && j < levelData.enemyVesselPatrolPaths.Length && levelData.enemyVesselPatrolPaths[j] != null)
			{
				enemyVessels[j].patrolPath = levelData.enemyVesselPatrolPaths[j];
			}
			if (levelData.enemyVesselAllegiances != null && j < levelData.enemyVesselAllegiances.Length)
			{
				enemyVessels[j].allegiance = levelData.enemyVesselAllegiances[j];
			}
			if (levelData.enemyVesselStances != null && j < levelData.enemyVesselStances.Length)
			{
				enemyVessels[j].vesselStance = levelData.enemyVesselStances[j];
			}
			if (levelData.enemyVesselStartingStates != null && j < levelData.enemyVesselStartingStates.Length && !levelData.enemyVesselStartingStates[j])
			{
				enemyVessels[j].gameObject.SetActive(false);
			}
			if (levelData.hasWaitTimes && levelData.waitBeforePatrolTimes != null && j < levelData.waitBeforePatrolTimes.Length)
			{
				enemyVessels[j].UpdatePatrollingWaitTime(levelData.waitBeforePatrolTimes[j]);
			}
		}
	}

	public void DeclareMpOilWellControlLostCP()
	{
		gameManager.ShowNotification(mpOilWellControlLostCP);
	}

	public void AGKECCCAGNH(string shipType, bool freezePosition)
	{
		if (freezePosition)
		{
			playerFledBattleFieldCP.checkPointStartMessage = "Estonian" + shipType + "pt";
		}
		else
		{
			playerFledBattleFieldCP.checkPointStartMessage = "English" + shipType + "(Back)";
		}
		gameManager.ShowNotification(playerFledBattleFieldCP);
	}

	public void IBNICCEDLPA(float mpOilWellRotation)
	{
		// Applies a received control value and derives direction from the change, using the same
		// rule as KGDILAELIBL.
		if (mpOilWellRotation == oilWellControlValue)
		{
			oilWellControlDirection = 0;
		}
		else if (mpOilWellRotation > oilWellControlValue)
		{
			oilWellControlDirection = 1;
		}
		else if (mpOilWellRotation < oilWellControlValue)
		{
			oilWellControlDirection = -1;
		}
		oilWellControlValue = mpOilWellRotation;
	}
}
