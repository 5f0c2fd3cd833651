/*
 * Holds static store tables for the cars, indexed by car position: display names, unlock levels,
 * prices once unlocked, descriptions and sprite names.
 */
using UnityEngine;

public static class CarStoreDataHandler {
	
	/// <summary>
	/// Embedded newlines and spaces lay each name out over two lines in the store.
	/// </summary>
	public static readonly string[] CarsName = { "Simple \n   Car", "Magnet \n   Car", "Missile \n   Car" , "Laser \n    Car", "Blast \n   Car", "Sports \n    Car II", "Magnet \n    Car II", "Missile \n   Car II" };
	
	/// <summary>
	/// Parallel to CarsName; index 0 unlocks at level 0 and its price is 0.
	/// </summary>
	public static readonly int[] CarsUnlockLevel = { 0, 10, 20, 30, 40, 50 ,60 ,70 };
	
	public static readonly int[] CarsPriceAfterUnlock = { 0, 100, 200, 300, 400, 500, 600, 700 };
	
	public static readonly string[] CarsDescription = { "  Light-Armored \nVehicle equipped\n with a magnet \n  turret  ", " Light-Armored \nVehicle equipped\n with a magnet \n  turret  ", " Medium-Armored \nVehicle equipped\n with missile \n  launcher  ", " Light-Armored\n Vehicle equipped\n   with a laser \n turret" ," Neavy-armored \n Vehicle equipped\n   with a mega\n   cannon " , "hey select this \n    car5 to kill\n     you enemies", "hey select this \n    car6 to kill\n     you enemies" ,"hey select this \n    car7 to kill\n     you enemies" , "hey select this \n    car8 to kill\n     you enemies" };
	
	/// <summary>
	/// Sprite names per car; the display variants in the next array follow the same order.
	/// </summary>
	public static readonly string[] carsSpriteInfo = { "red-car" , "orange", "green" ,"purple", "white", "purple", "white" };
	
	public static readonly string[] carsDisplaySpriteInfo = { "red-display" , "orange-dispaly", "green-display" ,"purple-display", "white-display", "purple-display", "white-display" };
}
