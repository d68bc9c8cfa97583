// Nested types of NavalVesselControl that no slice of the class declared.

public partial class NavalVesselControl
{
	// Which deck guns can bear on a target: the bow gun covers the forward arc, the stern gun the
	// rear one.
	public enum DeckGunTargetType { None, ForwardGunOnly, RearGunOnly, BothGuns }

	// The outcome of a deck gun firing solution.
	public enum GunFireState
	{
		HitViable,
		ReadyToCalculate,
		TargetTooClose,
		TargetTooFar,
		NoConfidence,
		FiringNotPossible
	}
}
