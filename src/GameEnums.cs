// The game's enums that no file of src declared. Each one gathers the members its callers use under
// the several names the decompiled files gave it; None comes first where callers start from it.

// A vessel's class: names the prefab ("Ships/Ship_" + class) and its icon sprites.
public enum VesselClass
{
	None,
	Invalid,
	Unassigned,
	// Submarines
	TenchClass, GatoClass, OberonClass, DaphneClass, FoxtrotClass, KiloClass, UpholderClass, ResearchSubClass,
	ArihantClass, AkulaClass, YasenClass, KurskClass, Project971Class, SeawolfClass, VirginiaClass,
	LosAngelesClass, OhioClass, TyphoonClass, YuanClass, McKeeClass, Submarine,
	// Ships
	FlowerClass, BritannicClass, RiviereClass, EsporaClass, SolentClass, FishingBoat1Class, FishingBoat2Class,
	FishingBoatTugClass, FV620Class, StHerluyClass, JakHestaClass, ViaMessinaClass, ImenClass, PetyaClass,
	KamortaClass, EvartsClass, EdsallClass, BraunschweigClass, HunanClass, TheresMaEights, ArleighBurkeClass,
	TiconderogaClass, OliverHazardPerryClass, NimitzClass, t880_esd_bo1,
	// Escorts, convoy and capital vessels
	Escort, ConvoyEscort, Gnat2, Galati, Colossus, AircraftCarrier, CarrierI, CarrierII, CarrierIII,
	BattleshipI, BattleshipII, Cruiser, Destroyer, Frigate, Corvette, Trader
}

// What a vessel is: the submarine/ship split that decides physics, weapons and prefab folder.
public enum VesselType { Submarine, Ship, NavalVesselMini, naviess }

// Which vessels a level's fleet may hold.
public enum FleetType { None, Any, Submarine, Ship }

public enum LevelType
{
	None,
	StoryMission,
	ConquerStrategicLocation,
	DefendStrategicLocation,
	ConquerOilWellLocation,
	DefendOilWellLocation,
	ConvoyAmbush,
	ConvoyEscort,
	BreakOutMission,
	TreasureHuntMission,
	ConquerOilWell,
	DefendOilFieldLocation,
	DefendOilWellFromDiversLocation,
	HuntSubmarineMission,
	RescueMission,
	StealthMission,
	QuickBattle,
	MultiplayerBattle,
	Tutorial
}

// Whose side a vessel is on; AllegianceCheckAttack and the reticle colours read it.
public enum Allegiance
{
	None,
	PlayerAllegiance,
	PlayerProtectionAllegiance,
	FriendlyAllegiance,
	EnemyAllegiance,
	NeutralAllegiance,
	EnemyOfAll
}

// How an AI vessel reacts to others.
public enum VesselStance
{
	None,
	Aggressive,
	AggressiveLimitedArea,
	AggressiveFollowLeader,
	Defensive,
	DefensiveStandGround,
	Cowardly,
	CowardlyDumb,
	IgnoreAll
}

// The graphics setting for the sea surface, from the lowest to the highest quality.
public enum WaterSetting
{
	LowQualityWater,
	MidQualityWater,
	HighQualityWater,
	UltraQualityWater,
	Disabled,
	rippled,
	ultraRippledWaves
}

// The menu screens, as remembered for the back buttons.
public enum ScreenState
{
	None,
	MapScreen,
	VesselSectionScreen,
	VesselBuyScreen,
	ExchangeMarketScreen,
	IAPScreen,
	MultiplayerScreen
}

// The tactical map's vessel selection circle.
public enum VesselSelectCircleAnimationState { Disabled, Enabled, AnimatingIn, AnimatingOut }

// What a touch on the tactical map does next.
public enum MapUIScreenState
{
	None,
	VesselSelected,
	ShowingVesselPath,
	AssigningVesselPath,
	PlottingPath,
	MissileTargeted,
	HomingMissile
}

// The course of a multiplayer battle, from loading to its end.
public enum GamePlayState
{
	None,
	LoadingComplete,
	WaitingForMorePlayers,
	FirstVesselSelection,
	WaitingForDeployment,
	GameBegan,
	Playing,
	InBattle,
	InRaidMode,
	EnemiesLeft,
	PlayerLeft,
	ConnectionLostToGame,
	GameAborted,
	DefeatByOilWellControl,
	DefeatByEnemiesLeft,
	GameOver
}

// What makes a story checkpoint pass.
public enum CheckPointType
{
	None,
	CodeControlled,
	AreaEnter,
	AreaEnterQuietly,
	AreaExit,
	TimeTrigger,
	SpeedCrossTrigger,
	SpeedDropTrigger,
	NAmongMVesselsDead,
	MessageTriggered,
	HUDSlideInTriggered,
	HUDSlideOutTriggered
}

// How a checkpoint's message is shown.
public enum MessageType
{
	None,
	NoneLevelEnd,
	FullScreenMessage,
	SlidingMessage,
	DelayedMessage,
	ConversationMessage,
	Conversation,
	LargeSubtitle,
	SmallSubtitle,
	WayPoint
}

// Who speaks a checkpoint's message: picks the portrait.
public enum Author { None, Admiral, King, Queen, Councillor, Pirate, EscortPlayer1, System }

// How closely enemy sonar follows a vessel.
public enum NavalVesselSonarState { Disabled, Searching, Alert, Hunting }

public enum ReticleType { Disabled, JustHealth, VesselTargeting }

public enum TribuneType { None, Oil, Dollar }

// What a tapped menu button stands for.
public enum InfoButtonType
{
	None,
	VesselIcon,
	VesselHasBought,
	HasBoughtIcon,
	buyVessel,
	VesselHolder,
	Mission,
	MissionVessel,
	Tribune
}

// The multiplayer maps; the number of each is the one in its scene name (MP_1_PortRoland ...).
public enum GameArea { None, PortRoland, FishingVillage, BaseCharlie, ReZortTrade }

// The flags drawn beside a vessel's name, one sprite per value.
public enum VesselFlags
{
	Argentina,
	France_SouthAfrican,
	France_Uruguay,
	Germany,
	India,
	Russian,
	UK_Argentina_Egypt,
	UK_Australia_Canada,
	UK_Chile,
	UK_India,
	USA,
	USA_Pakistan_Brazilian,
	USA_Philippne_Mexican,
	USSR_India,
	USSR_India_Polish
}

public enum PatrolType { LinearThenReverse, Looping, PingPong }

public enum SliderDirection { Vertical, Horizontal }

// A bouncing slider springs back when released.
public enum SliderType { None, Bouncing }

// A segmented slider snaps to its steps.
public enum SegmentType { None, Segmented }

// The kind of infantry a variation is asked for; only the uncalled GetInfanteryVariation names it.
public enum InfanteryType
{
	None
}
