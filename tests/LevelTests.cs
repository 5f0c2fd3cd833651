/*
 * Checks the level flow of the GamePlay scene through its GameplayScript: kill counting, the level
 * complete panel, achievements, retry, pause, saved level state, environment graphics, sounds and
 * the breaking mirror. Each test starts the scene with Play.Start, changes static Constant or
 * PlayerPrefs values or calls GameplayScript methods directly, then calls Play.Run and asserts.
 * Delays are bracketed by a run just under and one just over them.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// The manager is looked up on each use, so after a retry it returns the new scene's script.
	/// </summary>
	private static GameplayScript Game { get { return Play.Find<GameplayScript>("GamePlayManager"); } }

	private static void HideParkedCars ()
	{
		// Each child of enemyContainer is made inactive, which also hides it from GameObject.Find.
		foreach (Transform parked in Game.enemyContainer.transform)
			parked.gameObject.SetActive(false);
	}

	[Fact]
	public void The_last_kill_shows_the_level_complete_panel_after_0_4_s_and_keeps_the_best_score ()
	{
		Play.Start("GamePlay");
		Assert.Equal("3", Play.Find<TextMesh>("EnemiesText").text);
		Assert.Equal(3, Game.getTotalEnemies());
		Game.OnEnemyKilled();
		// The first kill, with the parked cars still active, brings no panel within 0.5 s.
		Play.Run(0.5f);
		Assert.Null(GameObject.Find("LevelCompletePanel"));
		HideParkedCars();
		Constant.totalScore = 70;
		// With the parked cars hidden, this kill is the last one and the enemy text drops to 0.
		Game.OnEnemyKilled();
		Assert.Equal("0", Play.Find<TextMesh>("EnemiesText").text);
		Play.Run(0.38f);
		Assert.Null(GameObject.Find("LevelCompletePanel"));
		// The panel is absent at 0.38 s and present at 0.42 s, so it appears after about 0.4 s.
		// The level is saved as complete and the score of 70 is kept as the best.
		Play.Run(0.04f);
		Assert.NotNull(GameObject.Find("LevelCompletePanel"));
		Assert.True(Constant.isLevelCompletedShown);
		Assert.True(PreferenceManager.GetIsLevelComplete(1, 1));
		Assert.Equal(70, PreferenceManager.getPlayerScore());
	}

	[Fact]
	public void A_failed_level_shows_no_panel ()
	{
		Play.Start("GamePlay");
		HideParkedCars();
		// With hasLevelFaild set, even the last kill brings no panel within 1 s.
		Game.hasLevelFaild = true;
		Game.OnEnemyKilled();
		Play.Run(1f);
		Assert.Null(GameObject.Find("LevelCompletePanel"));
	}

	[Theory]
	[InlineData(0, "ACHIEVEMENT_ID_1;")]
	[InlineData(6, "ACHIEVEMENT_ID_2;")]
	[InlineData(99, "ACHIEVEMENT_ID_6;")]
	[InlineData(249, "ACHIEVEMENT_ID_6;ACHIEVEMENT_ID_7;")]
	[InlineData(499, "ACHIEVEMENT_ID_6;ACHIEVEMENT_ID_7;ACHIEVEMENT_ID_8;")]
	public void Total_kills_unlock_their_achievements (int killsBefore, string unlocked)
	{
		Play.Start("GamePlay");
		Constant.totalKilledEnemiesCount = killsBefore;
		Game.OnEnemyKilled();
		// The saved kill total is one above the value set before the kill; for example, 249
		// becomes 250.
		Assert.Equal(killsBefore + 1, PreferenceManager.totalKilledEnemies());
		Assert.Equal(unlocked, PlayerPrefs.GetString("Achievements"));
	}

	[Fact]
	public void A_tank_destroyed_with_no_enemies_to_come_completes_the_level_2_4_s_later ()
	{
		Play.Start("GamePlay");
		Constant.totalEnemyCount = 0;
		Game.onTankDestroyed("Tank");
		// With no enemies to come, the level is flagged complete at once. The panel is absent at
		// 2.36 s and present at 2.42 s.
		Assert.True(Game.isLevelComplete);
		Play.Run(2.36f);
		Assert.Null(GameObject.Find("LevelCompletePanel"));
		Play.Run(0.06f);
		Assert.NotNull(GameObject.Find("LevelCompletePanel"));
	}

	[Fact]
	public void Retry_reloads_the_level_with_steering_scrolling_and_the_score_back_at_0 ()
	{
		Play.Start("GamePlay");
		Constant.CURRENT_LEVEL = 1;
		Constant.totalScore = 40;
		Play.Find<HUDScript>("HUD").showLevelCompletePanel();
		GameplayScript before = Game;
		before.onRetryPressed();
		// A single direct Runner.Step is enough to rebuild the scene: the GameplayScript instance
		// differs from the one before.
		Runner.Step(0.02f);
		Assert.NotSame(before, Game);
		Assert.False(Constant.isLevelCompletedShown);
		Assert.Equal(0, Constant.totalScore);
		Input.axes["Horizontal"] = 1f;
		Play.Run(0.5f);
		Assert.True(GameObject.Find("PlayerCar").transform.position.x > 0f);
		// After the retry the level complete flag and score are reset, steering to the right
		// works, and the speed shows 10 again.
		Assert.Equal("10", Play.Find<TextMesh>("SpeedText").text);
	}

	[Fact]
	public void Pausing_stops_time_and_the_cars ()
	{
		Play.Start("GamePlay");
		Transform parked = Game.enemyContainer.transform.FindChild("ParkedCar0");
		Constant.isGamePaused = true;
		// One 0.04 s frame while paused brings timeScale to 0. Runner.Step then computes deltaTime
		// as 1 × 0 = 0, so the next second moves nothing.
		Play.Run(0.04f);
		Assert.Equal(0f, Time.timeScale);
		float y = parked.position.y;
		Play.Run(1f);
		Assert.Equal(y, parked.position.y);
	}

	[Fact]
	public void Level_state_records_kills_and_active_enemies_and_hides_the_rest ()
	{
		Play.Start("GamePlay");
		Constant.totalBullets = 12;
		Constant.totalScore = 30;
		Game.onTankDestroyed("Tank");
		Assert.Equal(1, Constant.GameplayData.EnemiesKilled);
		Assert.Equal(12, Constant.GameplayData.BulletsLeft);
		Assert.Equal(30, Constant.GameplayData.Score);
		// onTankDestroyed stores one kill, the 12 bullets, the score of 30 and the names of the
		// three parked cars.
		Assert.Equal(new[] { "ParkedCar0", "ParkedCar1", "ParkedCar2" }, Constant.GameplayData.EnemiesRemainingName);
		Constant.GameplayData.EnemiesRemainingName.Remove("ParkedCar1");
		// ParkedCar1, removed from the list, is hidden and ParkedCar2 stays. The list is empty
		// afterwards.
		Game.deactivateEnemies();
		Assert.Null(GameObject.Find("ParkedCar1"));
		Assert.NotNull(GameObject.Find("ParkedCar2"));
		Assert.Empty(Constant.GameplayData.EnemiesRemainingName);
	}

	[Fact]
	public void Walls_and_doors_take_the_sprites_of_the_environment_and_the_missile_count_shows ()
	{
		Constant.selectedEnvironment = 0;
		Play.Start("GamePlay");
		Game.changeGraphics();
		// With environment 0, changeGraphics sets these sprite ids.
		Assert.Equal(6, Play.Find<tk2dSprite>("Wall").spriteId);
		Assert.Equal(9, Play.Find<tk2dSprite>("Glass").spriteId);
		Assert.Equal(0, Play.Find<tk2dSprite>("StreetLight").spriteId);
		Assert.Equal(12, Play.Find<tk2dSprite>("leftDoor").spriteId);
		Assert.Equal(15, Play.Find<tk2dSprite>("rightDoor").spriteId);
		PlayerPrefs.SetInt("HunterWeaponCount", 3);
		// The HunterWeaponCount preference of 3 shows as "x 3".
		Game.setHummingMissileCount();
		Assert.Equal("x 3", Play.Find<TextMesh>("MissileText").text);
	}

	[Fact]
	public void Sounds_play_in_a_row_on_failure_and_2_s_after_a_high_score ()
	{
		Play.Start("GamePlay");
		var sounds = Play.Find<GamePlaySoundManager>("GamePlayManager");
		sounds.playSound();
		// Sound 0 plays at once and sound 1 starts between 0.98 s and 1.02 s later.
		Assert.True(sounds.pianoSounds[0].isPlaying);
		Play.Run(0.98f);
		Assert.False(sounds.pianoSounds[1].isPlaying);
		Play.Run(0.04f);
		Assert.True(sounds.pianoSounds[1].isPlaying);
		sounds.playSoundOnFailour();
		// After a failure sound 13 plays at once. After a high score, sound 12 starts between 1.98
		// s and 2.02 s.
		Assert.True(sounds.pianoSounds[13].isPlaying);
		sounds.playSoundOnHighScore();
		Play.Run(1.98f);
		Assert.False(sounds.pianoSounds[12].isPlaying);
		Play.Run(0.04f);
		Assert.True(sounds.pianoSounds[12].isPlaying);
	}

	[Fact]
	public void The_mirror_breaks_once_at_the_first_bullet ()
	{
		Play.Start("GamePlay");
		var mirror = Play.Find<MirrorScript>("Mirror");
		var bullet = new GameObject("Bullet") { tag = "Bullet" };
		bullet.transform.localPosition = new Vector3(0f, 0f, 3f);
		// The bullet is tagged "Bullet" and sits at z 3. The contact is at (5, 7).
		var hit = new Collision2D { gameObject = bullet, contacts = new[] { new ContactPoint2D { point = new Vector2(5f, 7f) } } };
		mirror.OnCollisionEnter2D(hit);
		Assert.True(mirror.audio.isPlaying);
		// The particles take x and y from the contact and z from the bullet.
		Assert.Equal(new Vector3(5f, 7f, 3f), mirror.particles.transform.position);
		hit.contacts[0].point = new Vector2(50f, 70f);
		mirror.OnCollisionEnter2D(hit);
		// A second hit at (50, 70) leaves the particles where they were, so only the first bullet
		// counts.
		Assert.Equal(new Vector3(5f, 7f, 3f), mirror.particles.transform.position);
		Play.Run(0.28f);
		Assert.True(mirror.Glass.activeSelf);
		Play.Run(0.04f);
		// The glass is still shown at 0.28 s and hidden by 0.32 s, when the emitter is on.
		Assert.False(mirror.Glass.activeSelf);
		Assert.True(mirror.particles.particleEmitter.emit);
		Play.Run(1.72f);
		Assert.False(mirror.particles.particleEmitter.emit);
		// By 2.04 s the emitter has stopped and the particles object is inactive.
		Assert.False(mirror.particles.activeSelf);
	}
}
