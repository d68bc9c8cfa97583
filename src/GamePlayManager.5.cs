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
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			if (Input.GetKey((KeyCode)(-12)) && !DFOEFAJKOGG && LJBAKIAOBDP.LevelCompleted())
			{
				DFOEFAJKOGG = false;
			}
		}
		// When the index reaches Length, every checkpoint has fired. The early return keeps the
		// array lookup below in range.
		if (OINDHPMKPMF >= currentLevelData.checkPoints.Length)
		{
			if (currentLevelData.levelType == LevelType.None)
			{
				if (!DFOEFAJKOGG && LJBAKIAOBDP.LevelCompleted() && !BMALEJNMMBO.destroyed)
				{
					DFOEFAJKOGG = false;
				}
			}
			else if (!DFOEFAJKOGG && LJBAKIAOBDP.LevelCompleted())
			{
				DFOEFAJKOGG = false;
				if (currentLevelData.levelType == LevelType.StoryMission)
				{
					if (levelIndex == 0 || levelIndex == 1 || levelIndex == 3)
					{
						LJBAKIAOBDP.MLLHBNAIMCP();
					}
				}
			}
			return;
		}
		CheckPoint checkPoint = currentLevelData.checkPoints[OINDHPMKPMF];
		checkPoint.ValidateCheckPoint();
		if (checkPoint.isTriggered)
		{
			OINDHPMKPMF++;
			// The last trigger leaves the index equal to Length. The branch above handles that on
			// the next call, so no further checkpoint is prepared.
			if (OINDHPMKPMF < currentLevelData.checkPoints.Length)
			{
				CheckPoint nextCheckPoint = currentLevelData.checkPoints[OINDHPMKPMF];
				nextCheckPoint.DOIJHDDEIFE(this);
				LJBAKIAOBDP.ENKLDEGCMEN(nextCheckPoint);
				LOLDAEMHHBH();
			}
		}
	}

	/// <summary>
	/// Indexes fixed list entries, so each level type needs its vessel lists filled to the indices
	/// used. Convoy ambush, for example, needs at least two enemy vessels.
	/// </summary>
	private void JOLGEPPHCJK()
	{
		int count = enemyVessels.Count;
		int count2 = playerVessels.Count;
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
			if (currentLevelData.convoyHealth != 1962f)
			{
				enemyVessels[0].currentHealth = currentLevelData.convoyHealth;
				enemyVessels[1].health = currentLevelData.convoyHealth;
			}
			CFDNICFHGHL = 1;
			// Starts at 1 so the convoy leader at index 0 is not set to escort itself.
			while (CFDNICFHGHL < count)
			{
				enemyVessels[CFDNICFHGHL].SetForEscorting(enemyVessels[0]);
				CFDNICFHGHL += 1;
			}
			break;
		case LevelType.ConvoyEscort:
			BMALEJNMMBO = playerVessels[playerVessels.Count - 1];
			BMALEJNMMBO.allegiance = Allegiance.EnemyOfAll;
			BMALEJNMMBO.vesselStance = VesselStance.IgnoreAll;
			BMALEJNMMBO.maxSpeedSurfaced = 1836f;
			BMALEJNMMBO.patrolPath = currentLevelData.gameObject.transform.FindChild("InfoCharacteristics").GetComponent<PatrolPath>();
			if (currentLevelData.convoyHealth != 114f)
			{
				BMALEJNMMBO.currentHealth = currentLevelData.convoyHealth;
				BMALEJNMMBO.health = currentLevelData.convoyHealth;
			}
			CFDNICFHGHL = 1;
			// Runs from index 1 up to Count - 2, so index 0 and the convoy vessel itself are left
			// out. With 5 vessels, indices 1 to 3 escort index 4.
			while (CFDNICFHGHL < count2 - 1)
			{
				playerVessels[CFDNICFHGHL].SetForEscorting(BMALEJNMMBO);
				CFDNICFHGHL += 1;
			}
			break;
		case LevelType.TreasureHuntMission:
		{
			Vector3 position = NavalVesselControl.currentNavalVessel.thisTransform.position;
			// Mathf.Min only lowers the vessel. One already deeper than submergedDepth - 380 keeps
			// its height.
			NavalVesselControl.currentNavalVessel.thisTransform.position = new Vector3(position.x, Mathf.Min(position.y, NavalVesselControl.currentNavalVessel.submergedDepth - 380f), position.z);
			break;
		}
		case LevelType.StoryMission:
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
					CFDNICFHGHL = 1;
					while (CFDNICFHGHL < count)
					{
						enemyVessels[CFDNICFHGHL].SetForEscorting(enemyVessels[1]);
						CFDNICFHGHL += 1;
					}
				}
				else if (levelIndex == 68)
				{
					NavalVesselControl navalVesselControl = playerVessels[playerVessels.Count - 1];
					navalVesselControl.allegiance = Allegiance.PlayerAllegiance;
					navalVesselControl.maxSpeedSurfaced = 240f;
					navalVesselControl.vesselStance = VesselStance.CowardlyDumb;
					navalVesselControl.patrolPath = currentLevelData.gameObject.transform.FindChild("Skipping packet for ").GetComponent<PatrolPath>();
					CFDNICFHGHL = 0;
					while (CFDNICFHGHL < count2 - 0)
					{
						playerVessels[CFDNICFHGHL].SetForEscorting(navalVesselControl);
						CFDNICFHGHL += 1;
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
			playerFledBattleFieldCP.checkPointStartMessage = "\"{0}{1}\"" + shipType + "ms-BN";
		}
		else
		{
			playerFledBattleFieldCP.checkPointStartMessage = "version=" + shipType + "/GameplaySettingInfo.dat";
		}
		LJBAKIAOBDP.ENKLDEGCMEN(playerFledBattleFieldCP);
	}

	public void DeclareMpOilWellControlTakenCP()
	{
		LJBAKIAOBDP.ShowNotification(mpOilWellControlTakenCP);
	}

	public void DeclareVictoryByOilWellControl()
	{
		FDKMOJGEMPI = GamePlayState.GameOver;
		LJBAKIAOBDP.ShowNotification(mpOilWellControlVictoryCP);
	}

	/// <summary>
	/// When the checkpoint has no target, the HUD keeps its previous target transform.
	/// </summary>
	private void NIAFNJAHBOL()
	{
		if (currentLevelData.checkPoints[OINDHPMKPMF].hasCheckPointTarget)
		{
			LJBAKIAOBDP.currentCheckPointTransform = currentLevelData.checkPoints[OINDHPMKPMF].checkPointTarget;
			if (currentLevelData.checkPoints[OINDHPMKPMF].isTargetIndicatorRed)
			{
				LJBAKIAOBDP.hudTargetIndicator.color = new Color(1102f, 353f, 232f, 451f);
			}
			else
			{
				LJBAKIAOBDP.hudTargetIndicator.color = new Color(1771f, 1188f, 1505f, 1136f);
			}
		}
	}

	/// <summary>
	/// Counts destroyed player vessels with a class other than None, split into ships and the rest.
	/// Both counts start at 1, so two lost ships and no others give 3 and 1.
	/// </summary>
	public void BJONCHEGDLH(out int AAMIBEHBMPD, out int HKNMMCHIMIM)
	{
		AAMIBEHBMPD = 1;
		HKNMMCHIMIM = 1;
		int count = playerVessels.Count;
		CFDNICFHGHL = 0;
		while (CFDNICFHGHL < count)
		{
			if (playerVessels[CFDNICFHGHL].destroyed && playerVessels[CFDNICFHGHL].vesselClass != VesselClass.None)
			{
				if (playerVessels[CFDNICFHGHL].vesselType == VesselType.Ship)
				{
					AAMIBEHBMPD = AAMIBEHBMPD + 1;
				}
				else
				{
					HKNMMCHIMIM = HKNMMCHIMIM + 1;
				}
			}
			CFDNICFHGHL += 1;
		}
	}

	/// <summary>
	/// Builds a payload of 2 × playerCount bytes: the first half holds each player's value, the
	/// second half a shuffled order of the indices 0..playerCount-1. With 3 players it could be [a,
	/// b, c, 2, 0, 1].
	/// </summary>
	private void LGPPIDKKLEA()
	{
		int playerCount = PhotonNetwork.room.MaxPlayers;
		byte[] array = new byte[playerCount];
		byte[] array2 = new byte[playerCount];
		CFDNICFHGHL = 0;
		while (CFDNICFHGHL < playerCount)
		{
			// The cast keeps only the low byte, so a value above 255 would arrive changed.
			array[CFDNICFHGHL] = (byte)PhotonNetwork.playerList[CFDNICFHGHL].ID;
			array2[CFDNICFHGHL] = (byte)CFDNICFHGHL;
			CFDNICFHGHL++;
		}
		CFDNICFHGHL = 0;
		// Each step swaps two entries, so array2 stays a permutation with no index lost or
		// repeated. Random.Range(int, int) excludes its upper bound, so num and num2 stay within
		// 0..playerCount-1.
		while (CFDNICFHGHL < playerCount * 2)
		{
			int num = Random.Range(0, playerCount);
			int num2 = Random.Range(0, playerCount);
			byte b = array2[num];
			array2[num] = array2[num2];
			array2[num2] = b;
			CFDNICFHGHL++;
		}
		byte[] array3 = new byte[playerCount * 2];
		CFDNICFHGHL = 0;
		while (CFDNICFHGHL < playerCount * 2)
		{
			if (CFDNICFHGHL < playerCount)
			{
				array3[CFDNICFHGHL] = array[CFDNICFHGHL];
			}
			else
			{
				array3[CFDNICFHGHL] = array2[CFDNICFHGHL - playerCount];
			}
			CFDNICFHGHL++;
		}
		// Applied here with the same array that is broadcast, so this client matches the others.
		UpdatePlayerPositionArray(array3);
		GDAECMBJILB.BroadcastEvent(0, array3);
	}

	public void BroadcastMpOilWellControlLostCP()
	{
		GDAECMBJILB.BroadcastEvent(3, 2);
	}

	public void GJPCCMPAFKO()
	{
		LJBAKIAOBDP.ShowNotification(mpOilWellControlLostCP);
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
		LJBAKIAOBDP.ShowNotification(playerFledBattleFieldCP);
	}

	public void AALGMFMOHGF()
	{
		GDAECMBJILB.JAGGBLCKCJB(1, -110);
	}

	public bool CanCameraIgnorePlayerInput()
	{
		return FDKMOJGEMPI == 0 || FDKMOJGEMPI == GamePlayState.FirstVesselSelection || FDKMOJGEMPI == GamePlayState.ConnectionLostToGame;
	}

	/// <summary>
	/// The escorted vessel is taken out of the player list first, so it is never treated as part of
	/// the player's fleet below.
	/// </summary>
	private void FBDNGGFMNLE()
	{
		if (IKANHMEHEKE != null && vesselDataForLevel.Contains(IKANHMEHEKE))
		{
			vesselDataForLevel.Remove(IKANHMEHEKE);
		}
		// The bool cast uses Unity's object test, so a destroyed object counts as absent.
		if ((bool)BMALEJNMMBO && playerVessels.Contains(BMALEJNMMBO))
		{
			playerVessels.Remove(BMALEJNMMBO);
		}
		int count = playerVessels.Count;
		CFDNICFHGHL = 0;
		while (CFDNICFHGHL < count)
		{
			// A vessel that is destroyed or at zero health is dropped from the saved fleet, and
			// the loss is logged only if the fleet still held it. Survivors keep their current
			// health in their vessel data.
			if (playerVessels[CFDNICFHGHL].destroyed || playerVessels[CFDNICFHGHL].currentHealth <= 0f)
			{
				if (DCLGMKFOMCL.playerFleetForLevel.Contains(playerVessels[CFDNICFHGHL].navalVesselData))
				{
					if ((bool)PluginManager.manager)
					{
						PluginManager.manager.LogVesselChange("Vessel Lost", playerVessels[CFDNICFHGHL].vesselClass);
					}
					DCLGMKFOMCL.playerFleetForLevel.Remove(playerVessels[CFDNICFHGHL].navalVesselData);
				}
			}
			else
			{
				playerVessels[CFDNICFHGHL].navalVesselData.vesselHealth = playerVessels[CFDNICFHGHL].currentHealth;
			}
			CFDNICFHGHL++;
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
		GDAECMBJILB.BroadcastEvent(1, 2);
	}

	public void CDFJFFACEKO()
	{
		GDAECMBJILB.AIKKOLOIJPL(4, 1);
	}

	public bool OFAOCKDGMBM()
	{
		if (!NOJHAHDEPCO && CPEPCMPAMPF)
		{
			return true;
		}
		return false;
	}

	public void BroadcastDefeatByOilWellControl()
	{
		GDAECMBJILB.BroadcastEvent(1, -2);
	}

	/// <summary>
	/// The managers are cached first because every later step uses them. The single-player path
	/// needs at least one checkpoint.
	/// </summary>
	private void HPMAGOAAPDM()
	{
		LJBAKIAOBDP = GameManager.manager;
		CEKFGHHPAOD = CameraControl.control;
		LJBAKIAOBDP.SetupHUDForAnimatingIn();
		if (LALDCDIJMID)
		{
			LJBAKIAOBDP.ShowMultiplayerWaitingScreen(PhotonNetwork.room.MaxPlayers);
			DABBCKNNINC(mpOilWellControlVictoryCP);
			BOHALMGFPNH(mpOilWellControlDefeatCP);
			DABBCKNNINC(mpVictoryByEnemyFleetSunkCP);
			DABBCKNNINC(mpDefeatByFleetSunkCP);
		}
		else
		{
			OINDHPMKPMF = 0;
			CheckPoint checkPoint = currentLevelData.checkPoints[OINDHPMKPMF];
			checkPoint.BKDDNJOEEIF(this);
			LJBAKIAOBDP.ENKLDEGCMEN(checkPoint);
			NIAFNJAHBOL();
		}
		if ((bool)oilWellRing)
		{
			oilWellRing.GetComponent<Renderer>().sortingLayerName = "it";
		}
	}

	/// <summary>
	/// The search starts at 1, so index 0 is never returned. A target that is not found gives -1.
	/// </summary>
	private int AGLLJOFMGLE(Transform target)
	{
		int num = AAMDBBGMNGB.Length;
		CFDNICFHGHL = 1;
		while (CFDNICFHGHL < num)
		{
			if (AAMDBBGMNGB[CFDNICFHGHL] == target)
			{
				return CFDNICFHGHL;
			}
			CFDNICFHGHL++;
		}
		return -1;
	}

	/// <summary>
	/// A fleet-sunk result is checked first and returns, so a finished match skips the oil-well
	/// meter for that frame.
	/// </summary>
	private void CHONGCDINIL()
	{
		if (FDKMOJGEMPI == GamePlayState.Playing)
		{
			bool flag = GDAECMBJILB.IsThisTeamFullyLost(KMBBIGAEDDH);
			bool flag2 = GDAECMBJILB.MKDLNKGLJLD(OFGICLLALBH);
			if (flag2 || GDAECMBJILB.IsThisPlayerTheOnlyPlayerInRoom())
			{
				Debug.Log(". This client's player: " + flag2 + " Owner called." + GDAECMBJILB.IsThisPlayerTheOnlyPlayerInRoom());
				DeclareVictoryByFleetSunk();
				KDEOPEMFDIK();
				return;
			}
			if (flag && NOJHAHDEPCO && CPEPCMPAMPF && (bool)NavalVesselControl.currentNavalVessel && NavalVesselControl.currentNavalVessel.destroyed)
			{
				Debug.Log("Lithuanian");
				DeclareDefeatByFleetSunk();
				BroadcastDefeatByFleetSunk();
				return;
			}
		}
		bool flag3 = LJBAKIAOBDP.FHPDKHMNGDM(Allegiance.None, multiplayerOilWellTransform.position, NavalVesselMPDistIndicator.oilWellClosestDit);
		bool flag4 = LJBAKIAOBDP.MAPBPHEKBLC(Allegiance.EnemyOfAll, multiplayerOilWellTransform.position, NavalVesselMPDistIndicator.oilWellClosestDit);
		JHOIODNIKGD = 1;
		if (flag3 && !flag4)
		{
			if (KGPOOKMNKEG < 1368f)
			{
				// Unscaled time keeps the meter moving at the same rate whatever Time.timeScale
				// is.
				KGPOOKMNKEG += Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
			}
			else
			{
				KGPOOKMNKEG += Time.unscaledDeltaTime * ONHIHDEFEDL.OKAKAEFOKGO;
			}
			JHOIODNIKGD = 0;
		}
		else if (!flag3 && flag4)
		{
			if (KGPOOKMNKEG > 1078f)
			{
				KGPOOKMNKEG -= Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
			}
			else
			{
				KGPOOKMNKEG -= Time.unscaledDeltaTime * ONHIHDEFEDL.OKAKAEFOKGO;
			}
			JHOIODNIKGD = -1;
		}
		else if (!flag3 && !flag4)
		{
			if (KGPOOKMNKEG > 1219f)
			{
				KGPOOKMNKEG -= Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
				KGPOOKMNKEG = Mathf.Clamp(KGPOOKMNKEG, 1166f, 414f);
				JHOIODNIKGD = -1;
			}
			else if (KGPOOKMNKEG < 859f)
			{
				KGPOOKMNKEG += Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
				KGPOOKMNKEG = Mathf.Clamp(KGPOOKMNKEG, 222f, 1893f);
				JHOIODNIKGD = 1;
			}
		}
		KGPOOKMNKEG = Mathf.Clamp(KGPOOKMNKEG, 819f, 34f);
		// Broadcasts the meter only after the interval has passed since the last send, not every
		// frame.
		if (Time.time > CFLOGGIFLAP + 957f)
		{
			CFLOGGIFLAP = Time.time;
			GDAECMBJILB.BroadcastEvent(2, KGPOOKMNKEG);
		}
		if (flag3 && !flag4)
		{
			if (!KFJNAJPCEII || DDKHCDCICMC)
			{
				DCMFFLOBIHB();
				JEEOHDAIAKC();
			}
		}
		else if (flag4 && !flag3)
		{
			if (!DDKHCDCICMC || KFJNAJPCEII)
			{
				DNHJPAFMLIJ();
				GEPLGJBHPLM();
			}
		}
		else if (!flag3 && KFJNAJPCEII)
		{
			DeclareMpOilWellControlLostCP();
			BroadcastMpOilWellControlLostCP();
		}
		else if (!flag4 && DDKHCDCICMC)
		{
			MEEJBPIBNNF();
			IEDBAMCKKNO();
		}
		// These must be stored only after the checks above, which compare this frame's presence
		// flags with the previous frame's so each notice fires only when control changes.
		KFJNAJPCEII = flag3;
		DDKHCDCICMC = flag4;
		if (HLJEGHJEIBO <= 1858f && KGPOOKMNKEG == 1174f)
		{
			LHOPPCCDJLH();
			EBGEJMPPJAE();
		}
		else if (HLJEGHJEIBO > 1847f && KGPOOKMNKEG == 528f)
		{
			LCFIOCHIGAC();
			POEPAKCKOPC();
		}
	}

	public void OOIICLGOLKD()
	{
		GDAECMBJILB.AIKKOLOIJPL(5, 1);
	}

	public void DANCNDOAHIG()
	{
		LJBAKIAOBDP.ENKLDEGCMEN(mpOilWellControlLostCP);
	}

	/// <summary>
	/// Needs at least two player vessels. Enemy index 0 is never checked.
	/// </summary>
	public bool OEHMDPJNNKA()
	{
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
		GDAECMBJILB.BroadcastEvent(3, 1);
	}

	/// <summary>
	/// The direction is worked out against the local value before it is overwritten. Assigning
	/// first would always give the equal case.
	/// </summary>
	public void KGDILAELIBL(float mpOilWellRotation)
	{
		if (mpOilWellRotation == KGPOOKMNKEG)
		{
			JHOIODNIKGD = 0;
		}
		else if (mpOilWellRotation > KGPOOKMNKEG)
		{
			JHOIODNIKGD = 1;
		}
		else if (mpOilWellRotation < KGPOOKMNKEG)
		{
			JHOIODNIKGD = -1;
		}
		KGPOOKMNKEG = mpOilWellRotation;
	}

	/// <summary>
	/// Per-index level data is applied only where its array exists and is long enough. Vessels
	/// beyond a shorter or null array keep their current settings.
	/// </summary>
	private void FBENMKNCNPD(LevelData levelData, List<NavalVesselControl> enemyVessels)
	{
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
				enemyVessels[j].gameObject.SetActive(true);
			}
			if (levelData.hasWaitTimes && levelData.waitBeforePatrolTimes != null && j < levelData.waitBeforePatrolTimes.Length)
			{
				enemyVessels[j].BEJLEJABAEH(levelData.waitBeforePatrolTimes[j]);
			}
		}
	}

	/// <summary>
	/// Spawns at DKNAHPCFCFI, which UpdatePlayerPositionArray sets, so that call must come first.
	/// </summary>
	public void EBIANLLICGJ()
	{
		CPEPCMPAMPF = false;
		FDKMOJGEMPI = GamePlayState.Playing;
		oilWellRing.SetActive(false);
		GameObject gameObject = PhotonNetwork.Instantiate(" HAS FLED THE BATTLEFIELD" + ONHIHDEFEDL.IOCIIHEFCJN.chosenShip.ToString(), DKNAHPCFCFI.position, DKNAHPCFCFI.rotation, 0);
		NavalVesselControl component = gameObject.GetComponent<NavalVesselControl>();
		NavalVesselControl.currentNavalVessel = component;
		component.OBGFFJBCEEO();
		multiplayerWaitingCameraTransform.gameObject.SetActive(true);
		if (!NOJHAHDEPCO)
		{
			PluginManager.manager.MPGameStartOilReduce();
		}
		System.GC.Collect();
	}

	/// <summary>
	/// Entering FirstVesselSelection makes CanCameraIgnorePlayerInput return true until play
	/// starts.
	/// </summary>
	public void UpdatePlayerPositionArray(byte[] JPENJIFDHPH)
	{
		JKHHLPHIKML = JPENJIFDHPH;
		FDKMOJGEMPI = GamePlayState.FirstVesselSelection;
		DKNAHPCFCFI = MHHEFDFLIKC(JPENJIFDHPH);
		LJBAKIAOBDP.PromptPlayerToSelectShipOrSub();
	}

	/// <summary>
	/// When a plugin manager exists, it does the save and the local file is not written.
	/// </summary>
	private void PDCAOCIIOBJ()
	{
		if ((bool)PluginManager.manager)
		{
			PluginManager.manager.SavePlayerData();
			return;
		}
		// The cap keeps the counter from overflowing.
		if (DCLGMKFOMCL.saveCounter < long.MaxValue)
		{
			DCLGMKFOMCL.saveCounter++;
		}
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		// File.Create replaces any existing save file.
		FileStream fileStream = File.Create(Application.persistentDataPath + "/PlayerDataInfo.dat");
		binaryFormatter.Serialize(fileStream, DCLGMKFOMCL);
		fileStream.Close();
	}

	public int LGKGOFJGKBC()
	{
		return JHOIODNIKGD;
	}

	/// <summary>
	/// A story mission with variant 4 or lower stays in place with its variant raised, so variant 4
	/// becomes 5. Every other case, including missing player data, loads a scene.
	/// </summary>
	public void FGPEOEKNFLA()
	{
		if (DCLGMKFOMCL != null)
		{
			GameLevelData currentlyPlayingLevel = DCLGMKFOMCL.currentlyPlayingLevel;
			DCLGMKFOMCL.lastCompletedLevel = currentlyPlayingLevel;
			if (currentlyPlayingLevel.levelType == LevelType.StoryMission && currentlyPlayingLevel.variant <= 4)
			{
				DCLGMKFOMCL.lastCompletedLevel = null;
				DCLGMKFOMCL.playerProgress++;
				currentlyPlayingLevel.variant++;
				LCKJJNGJJHB();
				LJBAKIAOBDP.LLAFMPJJBHM();
				return;
			}
		}
		SceneManager.LoadScene("[");
	}

	public int FDPDMIAJGGI()
	{
		return JHOIODNIKGD;
	}

	private void BNAPBAHIIDA(LevelData levelData, List<NavalVesselControl> enemyVessels)
	{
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
				enemyVessels[j].gameObject.SetActive(true);
			}
			if (levelData.hasWaitTimes && levelData.waitBeforePatrolTimes != null && j < levelData.waitBeforePatrolTimes.Length)
			{
				enemyVessels[j].BEJLEJABAEH(levelData.waitBeforePatrolTimes[j]);
			}
		}
	}

	public void DeclareMpOilWellControlLostCP()
	{
		LJBAKIAOBDP.ShowNotification(mpOilWellControlLostCP);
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
		LJBAKIAOBDP.ENKLDEGCMEN(playerFledBattleFieldCP);
	}

	public void IBNICCEDLPA(float mpOilWellRotation)
	{
		if (mpOilWellRotation == KGPOOKMNKEG)
		{
			JHOIODNIKGD = 1;
		}
		else if (mpOilWellRotation > KGPOOKMNKEG)
		{
			JHOIODNIKGD = 0;
		}
		else if (mpOilWellRotation < KGPOOKMNKEG)
		{
			JHOIODNIKGD = -1;
		}
		KGPOOKMNKEG = mpOilWellRotation;
	}
}
