using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Game-wide flags and counters shared by the scenes' scripts.
/// </summary>
public static class Constant {
	
	public static bool isLevelCompletedShown;
	public static bool isGamePaused;
	public static bool shouldIncreaseSpeed;
	public static bool shouldDoubleScore;
	public static bool isUserPlayedGame;
	
	public static int increaseHealth;
	public static int totalKilledEnemiesCount;
	public static int totalEnemyCount;
	public static int AliveEnemyCount;
	public static int CURRENT_EPISODE = 1;
	public static int CURRENT_LEVEL = 1;
	public static int totalEnemies;
	public static int totalBullets;
	public static int totalScore;
	public static int selectedEnvironment;
	public static Scenes Current_Scene;
	
	public enum PowerUpType
	{
		BONUS
	}
	
	public enum Scenes
	{
		MainMenu
	}
	
	public static class SceneNames
	{
		public const string GamePlayScene = "GamePlay";
	}
	
	public static class GameplayData
	{
		public static int EnemiesKilled;
		public static int BulletsLeft;
		public static int Score;
		public static List<string> EnemiesRemainingName = new List<string>();
	}
	
	/// <summary>
	/// Sprite ids of the walls and doors, one for each of the three environments.
	/// </summary>
	public static class ClassSpriteID
	{
		private static readonly int[] concreteBlockIds = { 5, 6, 7 };
		private static readonly int[] reflectiveBlockIds = { 8, 9, 10 };
		private static readonly int[] leftDoorIds = { 11, 12, 13 };
		private static readonly int[] rightDoorIds = { 14, 15, 16 };
		
		public static int getConcreteBlockId() { return concreteBlockIds[selectedEnvironment]; }
		public static int getReflectiveBlockId() { return reflectiveBlockIds[selectedEnvironment]; }
		public static int getLeftDoorIds() { return leftDoorIds[selectedEnvironment]; }
		public static int getRightDoorIds() { return rightDoorIds[selectedEnvironment]; }
	}
	
	/// <summary>
	/// Turns the sound off when it is on, and on when it is off.
	/// </summary>
	public static void handleSound()
	{
		AudioListener.volume = AudioListener.volume > 0f ? 0f : 1f;
	}
	
	/// <summary>
	/// What the scroll loops yield each frame: it waits a frame, and longer while the game is paused.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour behaviour)
	{
		return behaviour.StartCoroutine(waitWhilePaused());
	}
	
	private static IEnumerator waitWhilePaused()
	{
		do
		{
			yield return null;
		}
		while(isGamePaused);
	}
}
