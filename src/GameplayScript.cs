/*
 * Tracks enemies in a level and drives level completion. Start resets the shared static Constant
 * state and counts enemyContainer's children. Each kill recounts live Enemy components tagged
 * "enemy" and updates the HUD. When none remain, it shows the completion panel after a short delay
 * unless hasLevelFaild is set. Kill totals are persisted through PreferenceManager and mapped to
 * achievements. The set of active enemies is saved and reapplied by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameplayScript : MonoBehaviour
{
		private const float LVLCOMPLETE_DELAY = 2f;
		public TextMesh hummingMissileCount;
		public TextMesh totalCoins;
		public TextMesh totalFuel;
		
		private tk2dSprite Background;
		public GameObject enemyContainer;
		private int totalEnemies;
		public bool isLevelComplete;
		public bool hasLevelFaild;
		public HUDScript hud;
		// Use this for initialization
		void Start ()
	{
				updateEnemyCount ();
				Constant.totalEnemyCount = 30;
				Constant.isGamePaused = false;
				Constant.isLevelCompletedShown = false;
				Constant.totalScore = 0;
				calculateEnemiesCount ();
		}

		public void updateEnemyCount ()
		{
				int aliveCount = 0;
				// AliveEnemyCount and the HUD are written only inside the loop, so when no live
				// enemy is found both keep their previous values.
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy")) {
						if (enemy.GetComponent<Enemy> () != null && enemy.GetComponent<Enemy> ().isAlive) {
								aliveCount++;
								Constant.AliveEnemyCount = aliveCount;
								hud.setZombieCount ();
						}
				}
		}
		
		public void onRetryPressed ()
		{
				// Reloads the current scene by its built name, e.g. episode 2, level 5 gives
				// "ep2lvl5".
				Application.LoadLevel ("ep" + Constant.CURRENT_EPISODE + "lvl" + Constant.CURRENT_LEVEL);
		}

		public void onTankDestroyed (string objectName)
		{
				totalEnemies--;
				setGameplayData ();
				if (Constant.totalEnemyCount == 0) {
						isLevelComplete = true;
						// Invoke looks the method up by its string name after two seconds of
						// scaled time, so the name must match exactly.
						Invoke ("showLvelCompletePlusAchievements", LVLCOMPLETE_DELAY);
				}
		}
	
		public void OnEnemyKilled ()
		{
				int aliveCount = 0;
				Constant.totalKilledEnemiesCount++;
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy")) {
						if (enemy.GetComponent<Enemy> () != null && enemy.GetComponent<Enemy> ().isAlive) {
								aliveCount++;
								Constant.AliveEnemyCount = aliveCount;
								hud.setZombieCount ();
						}
				}

				// The isLevelComplete guard keeps later kills from rerunning the completion steps;
				// AliveEnemyCount is set to 0 here because the loop above writes it only for live
				// enemies.
				if (aliveCount == 0 && !isLevelComplete) {
						isLevelComplete = true;
						Constant.AliveEnemyCount = 0;
						GameObject.FindGameObjectWithTag ("TutorialHandler").GetComponent<TutorialHandler> ().moveNext (4);
						hud.setZombieCount ();
						StartCoroutine (showLevelCompleteDialog ());
				}
				showAchievements ();
		}

		private void showAchievements ()
		{
				PreferenceManager.setToTalKilledEnemies (Constant.totalKilledEnemiesCount);
				// The first five checks are bands, so a given total unlocks at most one of IDs 1
				// to 5 (7 kills gives only ID_2); from 100 up the thresholds stack, so 260 kills
				// unlocks ID_6 and ID_7.
				if (PreferenceManager.totalKilledEnemies () >= 1 && PreferenceManager.totalKilledEnemies () < 5) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_1");
				}
				if (PreferenceManager.totalKilledEnemies () >= 5 && PreferenceManager.totalKilledEnemies () < 10) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_2");
				}
				if (PreferenceManager.totalKilledEnemies () >= 10 && PreferenceManager.totalKilledEnemies () < 20) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_3");
				}
				if (PreferenceManager.totalKilledEnemies () >= 20 && PreferenceManager.totalKilledEnemies () < 50) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_4");
				}
				if (PreferenceManager.totalKilledEnemies () >= 50 && PreferenceManager.totalKilledEnemies () < 100) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_5");
				}
				if (PreferenceManager.totalKilledEnemies () >= 100) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_6");
				}
				if (PreferenceManager.totalKilledEnemies () >= 250) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_7");
				}
				if (PreferenceManager.totalKilledEnemies () >= 500) {
						AchievementController.UnlockAchievement ("ACHIEVEMENT_ID_8");
				}
		}

		public void showLvelCompletePlusAchievements ()
		{
				StartCoroutine (showLevelCompleteDialog ());
				showAchievements ();
		}

		private IEnumerator showLevelCompleteDialog ()
		{
				// The wait uses scaled time, so it stalls while paused, and it gives a failure the
				// chance to set hasLevelFaild before the panel appears.
				yield return new WaitForSeconds (0.4f);
				if (!hasLevelFaild) {		
						hud.showLevelCompletePanel ();
				}
		}
	
		public void setGameplayData ()
		{
				// Killed count is the starting count minus what remains: 8 counted in Start with
				// totalEnemies now 5 gives 3.
				Constant.GameplayData.EnemiesKilled = Constant.totalEnemies - totalEnemies;
				Constant.GameplayData.BulletsLeft = Constant.totalBullets;
				Constant.GameplayData.Score = Constant.totalScore;
				getActiveEnemies ();
		}

		private void LateUpdate ()
		{
				// Applied every frame, so a change to Constant.isGamePaused takes effect by the
				// next LateUpdate.
				Time.timeScale = Constant.isGamePaused ? 0f : 1f;
		}
	
		public int getTotalEnemies ()
		{
				return totalEnemies;
		}
		private void calculateEnemiesCount ()
		{
				// Counts direct children only, active or not, adding to the current totalEnemies.
				foreach (Transform child in enemyContainer.transform) {
						totalEnemies++;
				}
				Constant.totalEnemies = totalEnemies;
		}

		private void OnDestroy ()
		{
		}

		public void reduceTotalEnemies (int count)
		{
				totalEnemies -= count;
		}

		public void getActiveEnemies ()
		{
				// Rebuilds the list from scratch with the names of children whose own active flag
				// is set; deactivateEnemies reads it later.
				Constant.GameplayData.EnemiesRemainingName.Clear ();
				foreach (Transform child in enemyContainer.transform) {
						if (child.gameObject.activeSelf) {
								Constant.GameplayData.EnemiesRemainingName.Add (child.gameObject.name);
						}
				}
		}

		public void deactivateEnemies ()
		{
				foreach (Transform child in enemyContainer.transform) {
						// Matching is by name, so children sharing a name are kept or disabled
						// together; an empty list disables every child, and clearing it afterwards
						// makes a repeat call do the same.
						if (!Constant.GameplayData.EnemiesRemainingName.Contains (child.gameObject.name)) {
								child.gameObject.SetActive (false);
						}
				}
				Constant.GameplayData.EnemiesRemainingName.Clear ();
		}

		public void changeGraphics ()
		{
				GameObject[] blockWalls = GameObject.FindGameObjectsWithTag ("ConcreteWall");
				GameObject[] reflectingWalls = GameObject.FindGameObjectsWithTag ("ReflectingWall");
				GameObject[] buttonDoors = GameObject.FindGameObjectsWithTag ("ButtonWallDoor");

				foreach (GameObject wall in blockWalls) {
						tk2dSprite sprite = wall.GetComponent<tk2dSprite> ();
						if (sprite)
								sprite.spriteId = Constant.ClassSpriteID.getConcreteBlockId ();
				}

				foreach (GameObject wall in reflectingWalls) {
						// Objects named exactly StreetLight keep their sprite despite the
						// ReflectingWall tag.
						if (!wall.name.Equals ("StreetLight")) {
								tk2dSprite sprite = wall.GetComponent<tk2dSprite> ();
								if (sprite)
										sprite.spriteId = Constant.ClassSpriteID.getReflectiveBlockId ();
						}
				}

				foreach (GameObject door in buttonDoors) {
						tk2dSprite sprite = door.GetComponent<tk2dSprite> ();
						if (sprite)
								sprite.spriteId = door.name.Contains ("left") ? Constant.ClassSpriteID.getLeftDoorIds () : Constant.ClassSpriteID.getRightDoorIds ();
				}
		}

		public void setHummingMissileCount ()
		{
				// Shows the stored hunter weapon count, e.g. 3 becomes "x 3".
				hummingMissileCount.text = "x " + PreferenceManager.getHunterWeaponCount ();
		}
}
