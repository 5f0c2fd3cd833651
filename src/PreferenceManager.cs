/*
 * Reads and writes the player's saved progress and settings through PlayerPrefs, one key for each
 * setting. Booleans are stored as the ints 1 and 0 and read back as true only for 1. Keys built
 * from arguments keep separate slots, such as "TutorialPlayed1", or "LevelComplete1_2" for episode
 * 1, level 2. Keys never set read as 0, false or the empty string; fuel is the one exception.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress and settings, kept in PlayerPrefs.
/// </summary>
public static class PreferenceManager {
	
	public static bool getHasTutorialPlayed(int tutorial)
	{
		return PlayerPrefs.GetInt("TutorialPlayed" + tutorial) == 1;
	}
	
	public static void setHasTutorialPlayed(int tutorial, bool played)
	{
		PlayerPrefs.SetInt("TutorialPlayed" + tutorial, played ? 1 : 0);
	}
	
	public static int getPowerUpsUpgradeLevel(Constant.PowerUpType powerUp)
	{
		// The enum's name is appended, so BONUS reads "PowerUpLevelBONUS", and a power-up never
		// upgraded reads level 0.
		return PlayerPrefs.GetInt("PowerUpLevel" + powerUp);
	}
	
	public static int totalKilledEnemies()
	{
		return PlayerPrefs.GetInt("TotalKilledEnemies");
	}
	
	public static void setToTalKilledEnemies(int count)
	{
		PlayerPrefs.SetInt("TotalKilledEnemies", count);
	}
	
	public static int getHunterWeaponCount()
	{
		return PlayerPrefs.GetInt("HunterWeaponCount");
	}
	
	/// <summary>
	/// -1 until the tank is first filled.
	/// </summary>
	public static int getFuelValue()
	{
		return PlayerPrefs.GetInt("Fuel", -1);
	}
	
	public static void setFuelValue(int fuel)
	{
		PlayerPrefs.SetInt("Fuel", fuel);
	}
	
	public static bool GetIsLevelComplete(int episode, int level)
	{
		return PlayerPrefs.GetInt("LevelComplete" + episode + "_" + level) == 1;
	}
	
	public static void SetIsLevelComplete(int episode, int level)
	{
		// Only ever writes 1, and nothing in this class clears it, so a level stays complete once
		// marked.
		PlayerPrefs.SetInt("LevelComplete" + episode + "_" + level, 1);
	}
	
	public static bool getRatedUs()
	{
		return PlayerPrefs.GetInt("RatedUs") == 1;
	}
	
	public static string getLeaderboardInfo()
	{
		return PlayerPrefs.GetString("LeaderboardInfo");
	}
	
	public static void setLeaderboardInfo(string leaderboard)
	{
		PlayerPrefs.SetString("LeaderboardInfo", leaderboard);
	}
	
	public static int getPlayerScore()
	{
		return PlayerPrefs.GetInt("PlayerScore");
	}
	
	public static void setPlayerScore(int score)
	{
		// Overwrites whatever is stored; HUDScript checks that the new score is higher before it
		// calls this.
		PlayerPrefs.SetInt("PlayerScore", score);
	}
	
	public static int getCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}
	
	public static void setCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", coins);
	}
	
	public static bool getHasRewardTaken()
	{
		return PlayerPrefs.GetInt("RewardTaken") == 1;
	}
	
	public static void setHasRewardTaken()
	{
		// Nothing in this class resets it, so RewardHandler's check lets the reward be paid once.
		PlayerPrefs.SetInt("RewardTaken", 1);
	}
}
