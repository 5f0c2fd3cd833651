/// <summary>
/// Values of the car's upgrades by upgrade level.
/// </summary>
public static class CarUpgradesConstants {
	
	/// <summary>
	/// Health a bonus star repairs at each bonus upgrade level.
	/// </summary>
	public static readonly int[] PickUpRepairHealth = { 20, 30, 40, 50, 60 };
}
