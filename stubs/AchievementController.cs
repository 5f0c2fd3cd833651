// Stand-in for the platform's game services: a local player signs in, and unlocked achievements are
// kept in PlayerPrefs; showing them logs them.
using UnityEngine;

public static class AchievementController
{
	public static void UnlockAchievement (string id)
	{
		if (!PlayerPrefs.GetString("Achievements").Contains(id + ";"))
			PlayerPrefs.SetString("Achievements", PlayerPrefs.GetString("Achievements") + id + ";");
	}

	public static bool IsLoggedIn ()
	{
		return PlayerPrefs.GetInt("GameServicesSignedIn") == 1;
	}

	public static void SignIn ()
	{
		PlayerPrefs.SetInt("GameServicesSignedIn", 1);
		Debug.Log("Game services: signed in");
	}

	public static void DisplayAchievement ()
	{
		showAchievements();
	}

	public static void showAchievements ()
	{
		Debug.Log("Achievements: " + PlayerPrefs.GetString("Achievements"));
	}

	public static void DisplayLeaderboard ()
	{
		Debug.Log("Leaderboard: best score " + PreferenceManager.getPlayerScore());
	}
}
