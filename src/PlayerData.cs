using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Full save state, serialized with BinaryFormatter to PlayerDataInfo.dat when no PluginManager is
/// present. Renaming or retyping a field breaks loading earlier save files.
/// </summary>
[Serializable]
public class PlayerData
{
	
	public int oil;
	public int dollars;
	public int playerProgress;
	/// <summary>
	/// Rebuilt from scratch by SetupVesselsPlayerCanBuy from the oil field count.
	/// </summary>
	public List<VesselClass> vesselsPlayerCanBuy;
	public List<VesselData> vesselsPlayerHasBought;
	public List<StratLocData> playerStratLocs;//truncated information about stratloc
	public List<OilFieldData> playerOilFields;//truncated information about oilFields
	public List<GameLevelData> currentLevelsData;//To be assigned when save file is loaded so that user can play an unfinished level	(queued levels)
	public List<GameLevelData> historicLevelsData;//The game levels which have already been played		(level history)

	public GameLevelData currentlyPlayingLevel;//This is the game level currently being played.
	public GameLevelData lastCompletedLevel;//This is the game level which acts as an indication that user has won or lost the last game level.
	public List<VesselData> playerFleetForLevel;//This is the fleet which has been deployed for the current level.
	public int playCount;
	
	public int lastNotificationid;
	
	/// <summary>
	/// Grows by 100 per exchange, is clamped to maxOilOrDollarExchangeValue and lowers the exchange
	/// rate.
	/// </summary>
	public int totalOilExchange;
	public int totalDollarEchange;
	
	public StratLocData tuteStratLoc;
	public OilFieldData tuteOilField;
	
	public bool tutedefendOilFiled = false;
	public bool tuteConvoyAmbush = false;
	public bool tuteConvoyEscort = false;
	
	public bool tuteTreasureHuntMission = false;
	public bool tuteBreakOutMission = false;
	
	public int lastTipNo;
	
	public TribuneDataLastMission lastMissionTribune;
	
	/// <summary>
	/// Incremented on each local save and capped at long.MaxValue.
	/// </summary>
	public long saveCounter = 0;
	public double gameTime = 0.0;
	public bool playerThanked;
	public long totalOilCollected;
	public long totalMoneyCollected;
	public long totalEnemyShipDestoryed;
	public int conquerStratLocCounter;
	public int defendStratLocCounter;
	public int conquerOilWellCounter;
	public int defendOilWellCounter;
	public int convoyEscortCounter;
	public int convoyAmbushCounter;
	public int breakOutCounter;
	public int treasureHuntCounter;
	public int NotificationClickCounter;
	public bool adsDisabled;

}
