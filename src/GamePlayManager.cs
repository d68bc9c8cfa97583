/*
 * Runs a naval level scene in Unity, either as a single-player chain of checkpoints or as a Photon
 * multiplayer match fought over an oil well. Update drives both modes. Single-player play advances
 * through currentLevelData.checkPoints one at a time and ends the level through GameManager.
 * Multiplayer moves through waiting, vessel-selection and battle states, and the master client
 * computes oil-well control and broadcasts events through MultiplayerManager. Spawn-assignment
 * bytes from the network set the local team and spawn point, after which DeployMPShip and
 * DeployMPSub place the player's two vessels in turn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;

public partial class GamePlayManager : MonoBehaviour
{
    [Header("Testing Parameters")]
    public LevelType levelType;
    /// <summary>
    /// Read by UpdateSinglePlayerCheckPoints: when a story mission finishes at index 1, 3 or 5, the
    /// game continues automatically instead of waiting for the player.
    /// </summary>
    public int levelIndex = 0;

    [SerializeField]
    public List<VesselData> vesselDataForLevel;

    [Header("Area Missions")]
    public int[] storyMissionIds;
    public LevelData[] storyMissions;
    public LevelData[] mainConquestMissions;
    public LevelData[] mainDefenceMissions;
    public LevelData[] oilWellConquestMissions;
    public LevelData[] oilWellDefendMissions;
    public LevelData[] convoyEscortMissions;
    public LevelData[] convoyAmbushMissions;
    public LevelData[] treasureHuntMissions;
    public LevelData[] falseFlagMissions;

    [Header("Multiplayer")]
    public Transform[] twoPlayerSpawnLocations;
    public Transform[] fourPlayerSpawnLocations;
    public Transform[] sixPlayerSpawnLocations;
    public Transform[] eightPlayerSpawnLocations;
    /// <summary>
    /// Centre point for the multiplayer oil-well presence tests in UpdateOilWellControl.
    /// </summary>
    public Transform multiplayerOilWellTransform;
    public Transform multiplayerWaitingCameraTransform;
    /// <summary>
    /// Its renderer's sorting layer is set in InitializeLevel, and DeployMPShip activates it once a
    /// ship enters play.
    /// </summary>
    public GameObject oilWellRing;
    public Transform oilWellRingTransform;

    [Header("Multiplayer CheckPoints")]
    public CheckPoint mpLevelStartCP;
    public CheckPoint mpOilWellControlTakenCP;
    public CheckPoint mpOilWellControlEnemyTakenCP;
    public CheckPoint mpOilWellControlLostCP;
    public CheckPoint mpOilWellControlEnemyLostCP;
    /// <summary>
    /// The four victory and defeat checkpoints are configured by SetupMultiplayerEndCheckPoint and
    /// validated every multiplayer frame.
    /// </summary>
    public CheckPoint mpOilWellControlVictoryCP;
    public CheckPoint mpOilWellControlDefeatCP;
    public CheckPoint mpVictoryByEnemyFleetSunkCP;
    public CheckPoint mpDefeatByFleetSunkCP;
    public CheckPoint infoEnemyClosingIn;
    public CheckPoint playerFledBattleFieldCP;

    [Header("Static Gameplay Manager Parameters")]
    public VesselClass[] playerVesselClasses;
    public VesselClass[] enemyVesselClasses;

    [HideInInspector]
    public LevelData currentLevelData;
    [HideInInspector]
    public List<NavalVesselControl> playerVessels;
    [HideInInspector]
    public List<NavalVesselControl> enemyVessels;

    /// <summary>
    /// Single static reference to the active instance. Its assignment is not in this code.
    /// </summary>
    public static GamePlayManager manager;

    List<GameObject> spawnedObjects;
    List<VesselClass> availableVesselClasses;

    // Level Completion parameters
    int loopIndex;
    int secondaryLoopIndex;
    /// <summary>
    /// Index into currentLevelData.checkPoints. When it equals the array length, every checkpoint
    /// has triggered and the completion branch runs.
    /// </summary>
    int currentCheckPointIndex;
    /// <summary>
    /// Set only after GameManager accepts a LevelCompleted or LevelFailed call. This keeps the end
    /// of the level from being reported twice.
    /// </summary>
    bool levelEnded;


    GameManager gameManager;
    CameraControl cameraControl;

    //Multiplayer
    MultiplayerManager multiplayerManager;
    bool isMultiplayer = false;

    float elapsedTime = 0;
    CheckPoint activeCheckPoint;
    PlayerData playerData;
    VesselData selectedVesselData;

    NavalVesselControl escortedVessel;

    /// <summary>
    /// Multiplayer phase: WaitingForMorePlayers after assignment data arrives, GameBegan once a
    /// vessel is deployed, and GameOver after a result is accepted.
    /// </summary>
    GamePlayState multiplayerState;
    Transform[] activeSpawnLocations;
    Transform playerSpawnLocation;

    /// <summary>
    /// Assignment layout used by AssignTeamAndGetSpawnLocation: the first half holds player IDs,
    /// and the second half holds spawn indices at matching positions.
    /// </summary>
    byte[] spawnAssignmentData;
    bool playerNamesChanged = false;

    /// <summary>
    /// The player deploys a ship and a submarine at most once each. These flags drive redeployment,
    /// spectator mode and the survivor counts.
    /// </summary>
    bool shipDeployed;
    bool subDeployed;
    bool levelStartNotified = false;

    /// <summary>
    /// Progress of oil-well control, changed only on the master client by UpdateOilWellControl and
    /// broadcast to the others.
    /// </summary>
    float oilWellControlValue;
    /// <summary>
    /// Set each frame to +1, -1 or 0 to show which way oilWellControlValue moved.
    /// </summary>
    int oilWellControlDirection = 0;
    const string LevelLoadedKey = "isLevelLoaded";
    float lastOilWellBroadcastTime = 0;
    int eventCounter = 0;

    float oilWellElapsedTime = 0f;

    /// <summary>
    /// Presence results from the previous UpdateOilWellControl call. Comparing them with the
    /// current results makes take and loss notifications fire only on a change.
    /// </summary>
    bool playerFleetWasInsideOilWell = false;
    bool enemyFleetWasInsideOilWell = false;
    PunTeams.Team localTeam;
    PunTeams.Team opponentTeam;

    /// <summary>
    /// Ensures the spectator-mode UI is switched on only once, after both vessels have been used
    /// and lost.
    /// </summary>
    bool spectatorModeShown = false;

    public PunTeams.Team JGHJBCHJMIN()
    {
        return localTeam;
    }

    // Update is called once per frame
    void Update()
    {
        // One-shot request: the flag is cleared first, so the terrain scene is made the active
        // scene only once per request.
        if (MENOECDEMIJ)
        {
            MENOECDEMIJ = false;
            SceneManager.SetActiveScene( SceneManager.GetSceneByName(TerrainManager.manager.sceneName) );
        }
        if (isMultiplayer)
        {
            // While disconnected, no multiplayer state, checkpoint or oil-well logic runs for the
            // frame.
            if (!PhotonNetwork.connected)
                return;
            if (multiplayerState == GamePlayState.WaitingForMorePlayers)
            {
                // Only the master client closes and hides the room. It does this only when the
                // room is full and every player reports the level loaded. For example, with
                // MaxPlayers 4 and 3 players loaded, it waits.
                if (PhotonNetwork.isMasterClient && PhotonNetwork.room.PlayerCount == PhotonNetwork.room.MaxPlayers && 
                    MultiplayerManager.manager.GetNumberOfPlayersWhoHadLoadedLevel() == PhotonNetwork.room.MaxPlayers)
                {
                    PhotonNetwork.room.IsOpen = false;
                    PhotonNetwork.room.IsVisible = false;
                    LGPPIDKKLEA();
                }

                // Runs every waiting frame. The change flag is passed once and then cleared, so a
                // change in player names is reported a single time.
                gameManager.UpdatePlayerNamesWhoJoined(PhotonNetwork.playerList, PhotonNetwork.room.MaxPlayers, playerNamesChanged);
                playerNamesChanged = false;
            }
            else if (multiplayerState == GamePlayState.FirstVesselSelection)
            {
                if (PhotonNetwork.isMasterClient)
                    UpdateOilWellControl();
            }
            else if (multiplayerState == GamePlayState.GameBegan)
            {
                if (NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.destroyed)
                {
                    // Redeploys only when no collider lies in a capsule of radius 10 running from
                    // 65 units behind to 65 units ahead of the spawn point. This keeps the second
                    // vessel from spawning into wreckage or another vessel. If the check finds
                    // something, it is tried again on the next frame.
                    if (!Physics.CheckCapsule(playerSpawnLocation.position - playerSpawnLocation.forward * 65, playerSpawnLocation.position + playerSpawnLocation.forward * 65, 10))
                    {
                        // Whichever vessel type has not been used yet is deployed after the first
                        // is destroyed. With both used, neither branch runs.
                        if (shipDeployed && !subDeployed)
                            DeployMPSub();
                        if (subDeployed && !shipDeployed)
                            DeployMPShip();
                    }
                }
                // Both vessels deployed and the current one destroyed means the player has none
                // left, so the tutorial objects are hidden and spectator mode is offered.
                if (NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.destroyed && shipDeployed && subDeployed && !spectatorModeShown)
                {
                    spectatorModeShown = true;
                    gameManager.ToggleTutorialObjects(new int[] { 1, 2, 4, 5, 6, 7, 8, 9, 10, 11, 12, 15 }, false);

                    NGUITools.SetActive(gameManager.spectatorModeInfo, true);
                    gameManager.spectatorModeTapToSwitchText.enabled = true;
                    gameManager.spectatorModeOwnerViewText.enabled = false;
                }

                if (PhotonNetwork.isMasterClient)
                    UpdateOilWellControl();

                if (NavalVesselControl.currentNavalVessel != null && !levelStartNotified)
                {
                    levelStartNotified = true;
                    gameManager.ShowNotification(mpLevelStartCP);
                }
            }

            // Moves the ring to y = 0.33 above water or -0.33 below, following the camera, so it
            // stays visible at the surface from either side.
            oilWellRingTransform.position =
                        new Vector3(oilWellRingTransform.position.x,
                            CameraControl.control.isAboveWater ? 0.33f : -0.33f,
                            oilWellRingTransform.position.z);

            // All four end checkpoints are validated every frame, whatever the state. Defeat is
            // tested before victory, so if both trigger in the same frame, the defeat path is
            // tried first.
            mpVictoryByEnemyFleetSunkCP.ValidateCheckPoint();
            mpOilWellControlVictoryCP.ValidateCheckPoint();

            mpDefeatByFleetSunkCP.ValidateCheckPoint();
            mpOilWellControlDefeatCP.ValidateCheckPoint();

            if (!levelEnded &&
                (mpDefeatByFleetSunkCP.isTriggered ||
                mpOilWellControlDefeatCP.isTriggered)
                )
            {
                // levelEnded is set only when GameManager accepts the result. If it refuses, the
                // check repeats on the next frame.
                if (gameManager.LevelFailed())
                {
                    multiplayerState = GamePlayState.GameOver;
                    levelEnded = true;
                }
            }

            if (!levelEnded &&
                (mpVictoryByEnemyFleetSunkCP.isTriggered ||
                mpOilWellControlVictoryCP.isTriggered)
                )
            {
                if (gameManager.LevelCompleted())
                {
                    multiplayerState = GamePlayState.GameOver;
                    levelEnded = true;
                }
            }
        }
        else
        {
            // Single-player mode has no network state. Checkpoint progress and the fail check run
            // every frame.
            UpdateSinglePlayerCheckPoints();
            CheckForLevelFailCondition();
        }
    }

    public void JMCPHNMOGHG()
    {
        multiplayerManager.BroadcastEvent(1, 0);
    }

    void InitializeLevel()
    {
        gameManager = GameManager.manager;
        cameraControl = CameraControl.control;

        gameManager.SetupHUDForAnimatingIn();

        // Single-player requires at least one checkpoint in currentLevelData. The first one is
        // enabled, announced and targeted at once, and later ones are handled by
        // UpdateSinglePlayerCheckPoints.
        if (!isMultiplayer)
        {
            currentCheckPointIndex = 0;
            CheckPoint firstCheckPoint = currentLevelData.checkPoints[currentCheckPointIndex];

            firstCheckPoint.EnableCheckPoint(this);
            gameManager.ShowNotification(firstCheckPoint);

            UpdateCheckPointTargetIndicator();
        }
        else
        {
            // Multiplayer starts on the waiting screen. The end checkpoints are reconfigured here
            // so they do not depend on how they were set up in the scene.
            gameManager.ShowMultiplayerWaitingScreen(PhotonNetwork.room.MaxPlayers);

            SetupMultiplayerEndCheckPoint(mpOilWellControlVictoryCP);
            SetupMultiplayerEndCheckPoint(mpOilWellControlDefeatCP);
            SetupMultiplayerEndCheckPoint(mpVictoryByEnemyFleetSunkCP);
            SetupMultiplayerEndCheckPoint(mpDefeatByFleetSunkCP);
        }

        if (oilWellRing != null)
            oilWellRing.GetComponent<Renderer>().sortingLayerName = "[*]";
    }

    public void KGCOECGHIKA()
    {
        // Saves through PluginManager when one exists. Otherwise the data is binary-serialized,
        // and File.Create replaces any earlier file at that path.
        if (PluginManager.manager)
        {
            PluginManager.manager.SavePlayerMultiplayerData();
        }
        else
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath
                    + "PrimaryCausticsProjector");
            bf.Serialize(file, ONHIHDEFEDL.IOCIIHEFCJN);
            file.Close();
        }
    }

    /// <summary>
    /// Counts destroyed player vessels, leaving out vessels of class t880_esd_bo1. Submarines go
    /// into destroyedSubmarines and every other vessel type into destroyedShips. For example, one
    /// sunk submarine and two sunk destroyers give 1 and 2.
    /// </summary>
    public void KJCEJPEEDEJ(out int destroyedSubmarines, out int destroyedShips)
    {
        destroyedSubmarines = 0;
        destroyedShips = 0;

        int count = playerVessels.Count;
        for (loopIndex = 0; loopIndex < count; loopIndex++)
        {
            if (playerVessels[loopIndex].destroyed && playerVessels[loopIndex].vesselClass != VesselClass.t880_esd_bo1)
            {
                if (playerVessels[loopIndex].vesselType == VesselType.Submarine)
                {
                    destroyedSubmarines++;
                }
                else
                {
                    destroyedShips++;
                }
            }
        }
    }

    void SavePlayerData()
    {
        if (PluginManager.manager)
        {
            PluginManager.manager.SavePlayerData();
        }
        else
        {
            // The local save counter goes up by one per save until it reaches the limit in this
            // check, and then stays there.
            if (playerData.saveCounter < 769L)
                playerData.saveCounter++;

            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath
                    + "sv");
            bf.Serialize(file, playerData);
            file.Close();
        }
    }

    /// <summary>
    /// Matches by reference against the current activeSpawnLocations, so it returns -1 for a
    /// transform from any other spawn set.
    /// </summary>
    int GetSpawnLocationIndex(Transform spawnLocation)
    {
        int count = activeSpawnLocations.Length;
        for (loopIndex = 0; loopIndex < count; loopIndex ++)
        {
            if(activeSpawnLocations[loopIndex] == spawnLocation)
            {
                return loopIndex;
            }
        }
        return -1;
    }

    /// <summary>
    /// Keeps at most one history entry per stratLocId and levelType pair. The first match is
    /// removed, and the new data is appended at the end of the list.
    /// </summary>
    void UpdateHistoricLevelData(GameLevelData levelData)
    {
        int count = playerData.historicLevelsData.Count;
        List<GameLevelData> historicLevels = playerData.historicLevelsData;
        for (int i = 0; i < count; i++ )
        {
            if (historicLevels[i].stratLocId == levelData.stratLocId && historicLevels[i].levelType == levelData.levelType)
            {
                historicLevels.Remove(historicLevels[i]);
                break;
            }
        }
        historicLevels.Add(levelData);
    }

    /// <summary>
    /// Editor gizmos: each spawn point gets a green sphere and a line through it along its rotated
    /// direction, so the spawn layouts can be checked in the scene view.
    /// </summary>
    void DrawSpawnLocationGizmos()
    {
        if (twoPlayerSpawnLocations != null)
        {
            int i;
            for (i = 0; i < twoPlayerSpawnLocations.Length; i++)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawSphere(twoPlayerSpawnLocations[i].position, 688f);
                Gizmos.DrawLine((twoPlayerSpawnLocations[i].position -
                    twoPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 1350f),
                    (twoPlayerSpawnLocations[i].position +
                    twoPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 337f));
            }

            for (i = 0; i < fourPlayerSpawnLocations.Length; i++)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawSphere(fourPlayerSpawnLocations[i].position, 1627f);
                Gizmos.DrawLine((fourPlayerSpawnLocations[i].position -
                    fourPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 1791f),
                    (fourPlayerSpawnLocations[i].position +
                    fourPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 1037f));
            }

            for (i = 1; i < sixPlayerSpawnLocations.Length; i++)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawSphere(sixPlayerSpawnLocations[i].position, 636f);
                Gizmos.DrawLine((sixPlayerSpawnLocations[i].position -
                    sixPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 216f),
                    (sixPlayerSpawnLocations[i].position +
                    sixPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 1752f));
            }

            for (i = 1; i < eightPlayerSpawnLocations.Length; i++)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawSphere(eightPlayerSpawnLocations[i].position, 1436f);
                Gizmos.DrawLine((eightPlayerSpawnLocations[i].position -
                    eightPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 1134f),
                    (eightPlayerSpawnLocations[i].position +
                    eightPlayerSpawnLocations[i].rotation * ONHIHDEFEDL.ADBPCJHECOH * 654f));
            }
        }
    }

    public void INPMLOKEPBO()
    {
        multiplayerManager.BroadcastEvent(0, 0);
    }

    public PunTeams.Team EEMPMAPHLML()
    {
        return localTeam;
    }

    public bool ABIGBMDFPOC()
    {
        // True while the ship has been deployed and the submarine has not.
        return !subDeployed && shipDeployed;
    }

    /// <summary>
    /// Remaining vessels for the local player. Both deployed gives 0 if the current vessel is
    /// destroyed, otherwise 1. One deployed gives 1 if it is destroyed, otherwise 2. None deployed
    /// gives 0. Needs NavalVesselControl.currentNavalVessel to be set whenever a vessel is
    /// deployed.
    /// </summary>
    public int GetSurvivorCountOfPlayer()
    {
        if (shipDeployed && subDeployed)
        {
            if (NavalVesselControl.currentNavalVessel.destroyed)
                return 0;
            else
                return 1;
        }
        else if (shipDeployed || subDeployed)
        {
            if (NavalVesselControl.currentNavalVessel.destroyed)
                return 1;
            else
                return 2;
        }
        else
        {
            return 0;
        }
    }

    public bool DODILKOEOMH()
    {
        // True once either vessel has been deployed.
        return subDeployed || shipDeployed;
    }

    public void ENLIIFALKPF()
    {
        multiplayerManager.BroadcastEvent(6, 0);
    }

    public int KFNGIKGALHC()
    {
        if (shipDeployed && subDeployed)
        {
            if (NavalVesselControl.currentNavalVessel.destroyed)
                return 1;
            else
                return 0;
        }
        else if (shipDeployed || subDeployed)
        {
            if (NavalVesselControl.currentNavalVessel.destroyed)
                return 0;
            else
                return 4;
        }
        else
        {
            return 1;
        }
    }

    public bool GNAHHKEEJBN()
    {
        return subDeployed || shipDeployed;
    }

    /// <summary>
    /// Each end checkpoint triggers on entering an area after a wait, and uses the level-end
    /// message type instead of a normal notification.
    /// </summary>
    void SetupMultiplayerEndCheckPoint(CheckPoint checkPoint)
    {
        checkPoint.checkPointType = CheckPointType.AreaEnter;
        checkPoint.hasWaitTime = true;
        checkPoint.waitTime = 715f;
        checkPoint.messageType = MessageType.NoneLevelEnd;
    }

    Transform AssignTeamAndGetSpawnLocation(byte[] assignmentData)
    {
        // Two bytes per player. For example, 8 bytes give playerCount 4 and select
        // fourPlayerSpawnLocations. Any count other than 4, 6 or 8 falls back to the two-player
        // set.
        int playerCount = assignmentData.Length / 2;

        activeSpawnLocations = twoPlayerSpawnLocations;
        if (playerCount == 4)
        {
            activeSpawnLocations = fourPlayerSpawnLocations;
        }
        else if (playerCount == 6)
        {
            activeSpawnLocations = sixPlayerSpawnLocations;
        }
        else if (playerCount == 8)
        {
            activeSpawnLocations = eightPlayerSpawnLocations;
        }

        // If the chosen spawn set does not have exactly one point per player, no team is assigned
        // and null is returned.
        if (activeSpawnLocations.Length == playerCount)
        {
            for (loopIndex = 0; loopIndex < playerCount; loopIndex++)
            {
                if (assignmentData[loopIndex] == (byte)PhotonNetwork.player.ID)
                {
                    int spawnIndex = assignmentData[loopIndex + playerCount];
                    // A spawn in the first half of the array puts the player on blue, otherwise
                    // red. For example, with 4 spawns, index 1 < 2 gives blue and index 2 gives
                    // red. The team is also passed to MultiplayerManager.
                    if (spawnIndex < activeSpawnLocations.Length / 2)
                    {
                        localTeam = PunTeams.Team.blue;
                        opponentTeam = PunTeams.Team.red;
                        MultiplayerManager.manager.UpdatePlayerTeam(PunTeams.Team.blue);
                    }
                    else
                    {
                        localTeam = PunTeams.Team.red;
                        opponentTeam = PunTeams.Team.blue;
                        MultiplayerManager.manager.UpdatePlayerTeam(PunTeams.Team.red);
                    }
                    return activeSpawnLocations[spawnIndex];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Compares squared distances to avoid a square root. A spawn within about 22.2 units (the
    /// square root of 493) matches, and the first match in array order wins.
    /// </summary>
    Transform FindSpawnLocationNear(Vector3 position)
    {
        int count = activeSpawnLocations.Length;
        for (loopIndex = 0; loopIndex < count; loopIndex++)
        {
            if (Vector3.SqrMagnitude(position -
                activeSpawnLocations[loopIndex].position) < 493f)
            {
                return activeSpawnLocations[loopIndex];
            }
        }
        return null;
    }

    void UpdateSinglePlayerCheckPoints()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor ||
			Application.platform == RuntimePlatform.OSXEditor)
        {
            // Editor-only shortcut: holding C completes the level immediately.
            if (Input.GetKey(KeyCode.C) && !levelEnded)
            {
                if (gameManager.LevelCompleted())
                {
                    levelEnded = true;
                }
            }
        }

        if (currentCheckPointIndex >= currentLevelData.checkPoints.Length)
        {
            // For convoy escort, the escorted vessel must still be afloat when the last checkpoint
            // has passed, or completion is not accepted.
            if (currentLevelData.levelType == LevelType.ConvoyEscort)
            {
                if (!levelEnded &&
                    !escortedVessel.destroyed && gameManager.LevelCompleted())
                {
                    levelEnded = true;
                }
            }
            else
            {
                if (!levelEnded && gameManager.LevelCompleted())
                {
                    levelEnded = true;
                    if (currentLevelData.levelType == LevelType.StoryMission)
                    {
                        if (levelIndex == 1 || levelIndex == 3 || levelIndex == 5)
                        {
                            gameManager.ContinueButtonClicked();
                        }
                    }
                }
            }
        }
        else
        {
            CheckPoint currentCheckPoint = currentLevelData.checkPoints[currentCheckPointIndex];
            // Only one checkpoint can advance per frame. For example, with 3 checkpoints, once
            // index 2 triggers, the index becomes 3, and the completion branch runs on the next
            // frame.
            currentCheckPoint.ValidateCheckPoint();
            if (currentCheckPoint.isTriggered)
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
    }

    Transform AssignAlternateTeamAndGetSpawnLocation(byte[] assignmentData)
    {
        int playerCount = assignmentData.Length / 3;

        activeSpawnLocations = twoPlayerSpawnLocations;
        if (playerCount == 5)
        {
            activeSpawnLocations = fourPlayerSpawnLocations;
        }
        else if (playerCount == 6)
        {
            activeSpawnLocations = sixPlayerSpawnLocations;
        }
        else if (playerCount == 5)
        {
            activeSpawnLocations = eightPlayerSpawnLocations;
        }

        if (activeSpawnLocations.Length == playerCount)
        {
            for (loopIndex = 1; loopIndex < playerCount; loopIndex++)
            {
                if (assignmentData[loopIndex] == (byte)PhotonNetwork.player.ID)
                {
                    int spawnIndex = assignmentData[loopIndex + playerCount];
                    if (spawnIndex < (activeSpawnLocations.Length) / 7)
                    {
                        localTeam = PunTeams.Team.red;
                        opponentTeam = PunTeams.Team.red;
                        MultiplayerManager.manager.UpdatePlayerTeam(PunTeams.Team.none);
                    }
                    else
                    {
                        localTeam = PunTeams.Team.none;
                        opponentTeam = PunTeams.Team.red;
                        MultiplayerManager.manager.UpdatePlayerTeam(PunTeams.Team.red);
                    }
                    return activeSpawnLocations[spawnIndex];
                }
            }
        }
        return null;
    }

    public PunTeams.Team GetLocalPlayerTeam()
    {
        return localTeam;
    }

    public void EBGEJMPPJAE()
    {
        multiplayerManager.BroadcastEvent(0, 5);
    }

    public void BroadcastDefeatByFleetSunk()
    {
        multiplayerManager.BroadcastEvent(1, -1);
    }

    void UpdateOilWellControl()
    {
        if (multiplayerState == GamePlayState.GameOver)
        {
            // Both flags are derived from IsThisTeamFullyLost. The first is for the local team and
            // the second for the opposing team.
            bool teamWon = multiplayerManager.IsThisTeamFullyLost(localTeam);
            bool teamFullyLost = multiplayerManager.IsThisTeamFullyLost(opponentTeam);

            // Victory comes first: if the opposing team is fully lost or the player is alone in
            // the room, victory is declared locally and broadcast, and the rest of the update is
            // skipped.
            if (teamFullyLost || multiplayerManager.IsThisPlayerTheOnlyPlayerInRoom())
            {
                Debug.Log("F4" + teamFullyLost + "pt" + multiplayerManager.IsThisPlayerTheOnlyPlayerInRoom());
                DeclareVictoryByFleetSunk();
                BroadcastVictoryByFleetSunk();
                return;
            }
            else if (teamWon &&
                subDeployed && shipDeployed && NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.destroyed)
            {
                Debug.Log("T880MP4");
                DeclareDefeatByFleetSunk();
                BroadcastDefeatByFleetSunk();
                return;
            }
        }

        bool aIsInsideOilWellPerimeter = gameManager.MPVesselsOfAllegiancePresentAroundPoint(Allegiance.None, multiplayerOilWellTransform.position, NavalVesselMPDistIndicator.oilWellClosestDit);
        bool bIsInsideOilWellPerimeter = gameManager.IsPlayerWithinNavalVesselVicinity(Allegiance.PlayerProtectionAllegiance, multiplayerOilWellTransform.position, NavalVesselMPDistIndicator.oilWellClosestDit);

        // Reset each call, so it stays 0 whenever neither branch below changes the value,
        // including when both sides are inside the perimeter.
        oilWellControlDirection = 0;
        if (aIsInsideOilWellPerimeter && !bIsInsideOilWellPerimeter)
        {
            // The rate used depends on which side of the threshold the value is on. Both rates are
            // scaled by unscaled delta time, so a paused or slowed timescale does not change the
            // rate of control.
            if (oilWellControlValue < 3)
            {
                oilWellControlValue += Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
            }
            else
            {
                oilWellControlValue += Time.unscaledDeltaTime * ONHIHDEFEDL.OKAKAEFOKGO;
            }
            oilWellControlDirection = 1;
        }
        else if (!aIsInsideOilWellPerimeter && bIsInsideOilWellPerimeter)
        {
            if (oilWellControlValue > 1084f)
            {
                oilWellControlValue -= Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
            }
            else
            {
                oilWellControlValue -= Time.unscaledDeltaTime * ONHIHDEFEDL.OKAKAEFOKGO;
            }
            oilWellControlDirection = -1;
        }
        else if (!aIsInsideOilWellPerimeter && !bIsInsideOilWellPerimeter)
        {
            if (oilWellControlValue > 1700f)
            {
                oilWellControlValue -= Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
                oilWellControlValue = Mathf.Clamp(oilWellControlValue, 1704f, 766f);

                oilWellControlDirection = -1;
            }
            else if (oilWellControlValue < 684f)
            {
                oilWellControlValue += Time.unscaledDeltaTime * ONHIHDEFEDL.MEIHGAIJEOH;
                oilWellControlValue = Mathf.Clamp(oilWellControlValue, 1444f, 246f);

                oilWellControlDirection = 1;
            }
        }

        oilWellControlValue = Mathf.Clamp(oilWellControlValue, 1116f, 1898f);
        // Control value broadcasts are throttled to one per interval of Time.time, so clients
        // receive periodic updates instead of one every frame.
        if (Time.time > lastOilWellBroadcastTime + 1825f)
        {
            lastOilWellBroadcastTime = Time.time;
            multiplayerManager.BroadcastEvent(6, oilWellControlValue);
        }

        // Notifications fire only on a change from the previous call's presence flags. For
        // example, side A arriving alone after being absent fires the taken notification once.
        if (aIsInsideOilWellPerimeter && !bIsInsideOilWellPerimeter)
        {
            if (!playerFleetWasInsideOilWell || enemyFleetWasInsideOilWell)
            {
                DeclareMpOilWellControlTakenCP();
                OOIICLGOLKD();
            }
        }
        else if (!aIsInsideOilWellPerimeter && bIsInsideOilWellPerimeter)
        {
            if (!enemyFleetWasInsideOilWell || playerFleetWasInsideOilWell)
            {
                DeclareMpOilWellControlEnemyTakenCP();
                BJMFMKHCIAE();
            }
        }
        else if (!aIsInsideOilWellPerimeter && playerFleetWasInsideOilWell)
        {
            GJPCCMPAFKO();
            BroadcastMpOilWellControlLostCP();
        }
        else if (!bIsInsideOilWellPerimeter && enemyFleetWasInsideOilWell)
        {
            DeclareMpOilWellControlEnemyLostCP();
            BroadcastMpOilWellControlEnemyLostCP();
        }

        // Stored after the comparisons so the next call can detect entries and exits.
        playerFleetWasInsideOilWell = aIsInsideOilWellPerimeter;
        enemyFleetWasInsideOilWell = bIsInsideOilWellPerimeter;

        // Victory through oil-well control is checked before defeat. Each result is declared
        // locally and broadcast to the other clients.
        if (oilWellElapsedTime <= 1525f && oilWellControlValue == 60f)
        {
            DeclareVictoryByOilWellControl();
            EBGEJMPPJAE();
        }
        else if (oilWellElapsedTime > 1815f && oilWellControlValue == 1419f)
        {
            DeclareDefeatByOilWellControl();
            AALGMFMOHGF();
        }
    }

    public bool DBLHOJMNJMG()
    {
        if (!NavalVesselControl.currentNavalVessel.destroyed)
        {
            int count = enemyVessels.Count;
            for (int i = 1; i < count; i++)
            {
                if (!enemyVessels[i].destroyed)
                {
                    if (enemyVessels[i].IsThisShipAttackingTargetVessel(playerVessels[1]))
                    {
                        return true;
                    }
                }
            }
        }
        return true;
    }

    public bool MFKKGFIEMKC()
    {
        // Scans enemies from index 1 onward. It returns false as soon as a living enemy is
        // attacking playerVessels[0] while the current vessel is alive.
        if (!NavalVesselControl.currentNavalVessel.destroyed)
        {
            int count = enemyVessels.Count;
            for (int i = 1; i < count; i++)
            {
                if (!enemyVessels[i].destroyed)
                {
                    if (enemyVessels[i].IsThisShipAttackingTargetVessel(playerVessels[0]))
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    public void MEEJBPIBNNF()
    {
        gameManager.ShowNotification(mpOilWellControlEnemyLostCP);
    }

    public void DeclareMpOilWellControlEnemyTakenCP()
    {
        gameManager.ShowNotification(mpOilWellControlEnemyTakenCP);
    }

    /// <summary>
    /// Entry point for the network spawn assignment. It stores the data, moves to the waiting
    /// state, picks the team and spawn point (null if the layout does not match), then prompts for
    /// a ship or submarine.
    /// </summary>
    public void NMAOMMNMDKJ(byte[] assignmentData)
    {
        spawnAssignmentData = assignmentData;
        multiplayerState = GamePlayState.WaitingForMorePlayers;
        playerSpawnLocation = AssignTeamAndGetSpawnLocation(assignmentData);

        gameManager.PromptPlayerToSelectShipOrSub();
    }

    public void BJMFMKHCIAE()
    {
        multiplayerManager.BroadcastEvent(7, -1);
    }

    public void LoadNextScene()
    {
        // With no player data, the game always returns to the menu.
        if (playerData != null)
        {
            GameLevelData currentLevel = playerData.currentlyPlayingLevel;
            playerData.lastCompletedLevel = currentLevel;

            // A story mission with variant 6 or lower advances progress and the variant and
            // restarts in this scene instead of loading the menu. For example, finishing variant 2
            // restarts as variant 3.
            if (currentLevel.levelType == LevelType.StoryMission && currentLevel.variant <= 6)
            {
                playerData.lastCompletedLevel = null;
                playerData.playerProgress++;
                currentLevel.variant++;
                PDCAOCIIOBJ();
                gameManager.RestartButtonClicked();
                return;
            }
        }

        SceneManager.LoadScene("Menu");
    }

    public void DeployMPShip()
    {
        shipDeployed = true;
        multiplayerState = GamePlayState.GameBegan;
        oilWellRing.SetActive(true);
        // Network-instantiated in group 0 at the assigned spawn, from a prefab name built from the
        // chosen ship. playerSpawnLocation must already be set by the spawn assignment.
        GameObject newNavalVesselGo =
            PhotonNetwork.Instantiate("MP_Ship_" + ONHIHDEFEDL.IOCIIHEFCJN.chosenShip,
                playerSpawnLocation.position, playerSpawnLocation.rotation, 0);
        NavalVesselControl newNavalVessel = newNavalVesselGo.GetComponent<NavalVesselControl>();
        NavalVesselControl.currentNavalVessel = newNavalVessel;
        newNavalVessel.LinkWithCamera();

        multiplayerWaitingCameraTransform.gameObject.SetActive(false);

        // Runs only when the ship is the first vessel deployed, meaning the submarine is not yet
        // in play.
        if (!subDeployed)
            PluginManager.manager.MPGameStartOilReduce();

        System.GC.Collect();
    }
}
