/// <summary>
/// The event codes that RaiseEvent carries, as OnEvent reads them: 0 positions (byte[]), 1 fleet sunk
/// or won by control (int), 2 oil control points (float), 3 control point taken or lost (int),
/// 4 kill (byte[]). The codes above 4 are sent but have no handler.
/// </summary>
public partial class MultiplayerManager
{
	public enum Event : byte
	{
		TellLosingClientEnemyWonByControl = 1,
		ChangeClientOilWellFillRatio = 2,
		TellLosingClientPlayerTookControl = 3,
		TellLosingClientPlayerSecuredControl = 3,
		ChangeClientHasFinishedLoading = 5,
		ChangeClientDamageCondition = 6,
		ChangeClientCannotReserveAll = 7
	}

	public enum multiplayerEventCodes : byte
	{
		CommunicateEventCode = 4
	}
}
