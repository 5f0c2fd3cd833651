/// <summary>
/// The car's fuel tank.
/// </summary>
public static class FuelManager {
	
	public const int MAX_FUEL = 5;
	
	public static void FillFuel()
	{
		PreferenceManager.setFuelValue(MAX_FUEL);
	}
}
