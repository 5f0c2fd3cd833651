/*
 * Runs the GamePlay scene through Play and checks player steering, enemy cars, health, score,
 * power-ups and the scrolling road. Each test first starts the scene with Play.Start. It then sets
 * static inputs or flags such as Input.axes, Input.acceleration, SystemInfo.deviceType or Constant
 * fields, calls Play.Run with a span in seconds, and asserts on objects found by name. Run spans
 * often sit just under and just over a delay, so the pair of asserts brackets it. Destroyed
 * objects are checked with Assert.False on the object itself, which works because Object converts
 * to false once destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	private static Transform PlayerCar { get { return GameObject.Find("PlayerCar").transform; } }

	[Fact]
	public void The_keyboard_tilts_and_slides_the_car_and_closes_the_tutorial_panel ()
	{
		Play.Start("GamePlay");
		Input.axes["Horizontal"] = -1f;
		// One second at full left input leaves x between -60 and -30 and a tilt of about 1 degree
		// on z.
		Play.Run(1f);
		Assert.InRange(PlayerCar.position.x, -60f, -30f);
		Assert.InRange(PlayerCar.eulerAngles.z, 0.9f, 1.1f);
		Assert.True(PlayerCar.GetComponent<Accelrometer>().audio1.isPlaying);
		Assert.Null(GameObject.Find("TutorialPanelStep1"));
		Input.axes["Horizontal"] = 1f;
		Play.Run(1f);
		// A tilt of -1 degree reads as 359, because eulerAngles adds 360 to negative angles.
		Assert.InRange(PlayerCar.eulerAngles.z, 358.9f, 359.1f);
		// x is back between -30 and 0, so the car slid right.
		Assert.InRange(PlayerCar.position.x, -30f, 0f);
	}

	[Theory]
	[InlineData("tutorial not played")]
	[InlineData("paused")]
	[InlineData("level complete")]
	public void The_car_stays_put (string state)
	{
		// Only the "tutorial not played" case passes false as the second argument. The other two
		// cases differ only in the Constant flag set on the next two lines.
		Play.Start("GamePlay", state != "tutorial not played");
		Constant.isGamePaused = state == "paused";
		Constant.isLevelCompletedShown = state == "level complete";
		Input.axes["Horizontal"] = -1f;
		Play.Run(0.5f);
		// In every state, half a second of full left input must leave x at exactly 0.
		Assert.Equal(0f, PlayerCar.position.x);
	}

	[Fact]
	public void Past_190_the_car_levels_and_slides_by_the_axis_and_past_192_it_is_pushed_back ()
	{
		Play.Start("GamePlay");
		Input.axes["Horizontal"] = 1f;
		PlayerCar.position = new Vector3(191f, 200f, 0f);
		// From 191 with the axis at +1, one 0.02 s frame ends at 193, so past 190 the input still
		// moves the car.
		Play.Run(0.02f);
		Assert.Equal(193f, PlayerCar.position.x, 3);
		Input.axes["Horizontal"] = -1f;
		PlayerCar.position = new Vector3(-195f, 200f, 0f);
		Play.Run(0.02f);
		// From -195 with the axis at -1, the car ends at -194.4: it moves 0.6 to the right against
		// the input, so past the edge the push back wins.
		Assert.Equal(-194.4f, PlayerCar.position.x, 3);
	}

	[Fact]
	public void On_a_handheld_a_tilt_inside_the_dead_zone_does_nothing_and_a_larger_one_steers ()
	{
		Play.Start("GamePlay");
		SystemInfo.deviceType = DeviceType.Handheld;
		Input.axes["Horizontal"] = -1f;
		Input.acceleration = new Vector3(0.08f, 0f, 0f);
		// On a handheld the Horizontal axis is ignored: it is -1, yet x stays 0 while
		// acceleration.x is 0.08, inside the dead zone.
		Play.Run(0.5f);
		Assert.Equal(0f, PlayerCar.position.x);
		Input.acceleration = new Vector3(0.5f, 0f, 0f);
		Play.Run(0.5f);
		// An acceleration.x of 0.5 moves the car right past 5.
		Assert.True(PlayerCar.position.x > 5f);
		PlayerCar.position = new Vector3(191f, 200f, 0f);
		Play.Run(0.02f);
		// The same start at 191 ends at 192 here, against 193 with the keyboard in the test above.
		Assert.Equal(192f, PlayerCar.position.x, 3);
	}

	[Fact]
	public void Spawned_cars_drive_down_and_leave_the_spawner_list_below_the_road ()
	{
		Play.Start("GamePlay");
		CarBO car = Play.SpawnedCar();
		var spawner = Play.Find<EnemySpawnerScriptCSS>("EnemySpawner");
		Assert.Equal(100, car.GetComponent<EnemyBO>().getEnemyCurrentHealth());
		float y = car.transform.position.y;
		Play.Run(1f);
		// The car goes 150 down in the first second. With shouldIncreaseSpeed the total reaches
		// 400, so it covers 250 in the second second.
		Assert.Equal(150f, y - car.transform.position.y, 0);
		Constant.shouldIncreaseSpeed = true;
		Play.Run(1f);
		Assert.Equal(400f, y - car.transform.position.y, 0);
		// Two more seconds take the car below the road. It is then destroyed, absent from both
		// spawner lists, and counted as one kill.
		Play.Run(2f);
		Assert.False(car);
		Assert.DoesNotContain(car.gameObject, spawner.enemyLists[0].Concat(spawner.enemyLists[1]));
		Assert.Equal(1, Constant.totalKilledEnemiesCount);
	}

	[Fact]
	public void Touching_cars_are_separated_and_a_car_moved_on_start_tweens_down_1000 ()
	{
		Play.Start("GamePlay");
		CarBO car = Play.SpawnedCar();
		// The copy starts where the car is, so the two overlap. The trigger message is sent by
		// hand with the copy's collider, not raised by physics.
		var other = ((GameObject)Object.Instantiate(car.gameObject)).GetComponent<CarBO>();
		float y = other.transform.localPosition.y;
		car.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<BoxCollider2D>());
		Play.Run(0.46f);
		// Within 0.46 s the copy is pushed 20 to 30 up.
		Assert.InRange(other.transform.localPosition.y, y + 20f, y + 30f);
		car.transform.localPosition = new Vector3(0f, 2000f, 0f);
		// Placed at 2000, the car comes down to between 1000 and 1030 within 5.9 s, and by 6.1 s
		// it is destroyed.
		car.moveObjectOnStart();
		Play.Run(5.9f);
		Assert.InRange(car.transform.localPosition.y, 1000f, 1030f);
		Play.Run(0.2f);
		Assert.False(car);
	}

	[Fact]
	public void A_car_hit_to_nothing_blasts_drops_its_coins_and_adds_its_score ()
	{
		Play.Start("GamePlay");
		CarBO car = Play.SpawnedCar();
		// The spawner test above shows a fresh car has health 100, so updateHealth(100) blasts it
		// at once: the blast shows and the collider turns off.
		car.updateHealth(100);
		Assert.True(car.blast.activeSelf);
		Assert.False(car.GetComponent<BoxCollider2D>().enabled);
		Play.Run(0.12f);
		// Three coin clones are active after 0.12 s. They are found by the Untagged tag and
		// filtered by their clone name.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(found => found.name == "Coins(Clone)"));
		Play.Run(0.5f);
		// By 0.62 s the blast is hidden, the car's score is on its text and in the total, and the
		// spawner lists are empty. The car object itself lasts until the 5.3 s run ends.
		Assert.False(car.blast.activeSelf);
		Assert.Equal(car.score.ToString(), car.scoresText.text);
		Assert.Equal(car.score, Constant.totalScore);
		Assert.Empty(Play.Find<EnemySpawnerScriptCSS>("EnemySpawner").enemyLists.SelectMany(list => list));
		Play.Run(5.3f);
		Assert.False(car);
		Assert.Equal(1, Constant.totalKilledEnemiesCount);
	}

	[Fact]
	public void The_health_bar_turns_green_orange_then_red_and_the_car_flashes ()
	{
		Play.Start("GamePlay");
		CarBO car = Play.SpawnedCar();
		tk2dSprite bar = car.healthBar.GetComponent<tk2dSprite>();
		tk2dSprite body = car.transform.FindChild("car").GetComponent<tk2dSprite>();
		car.updateHealth(25);
		// Both sides are converted to Color, so the bytes compare as fractions of 255; for
		// example, 150 becomes about 0.588.
		Assert.Equal((Color)new Color32(42, 150, 64, 255), (Color)bar.color);
		// Right after the hit the body takes HitColorShade[1], and 0.12 s later it is back to
		// HitColorShade[0].
		Assert.Equal(car.HitColorShade[1], body.color);
		Play.Run(0.12f);
		Assert.Equal(car.HitColorShade[0], body.color);
		car.updateHealth(5);
		Assert.Equal((Color)new Color32(255, 133, 0, 255), (Color)bar.color);
		car.updateHealth(35);
		Assert.Equal((Color)new Color32(255, 0, 0, 255), (Color)bar.color);
	}

	[Fact]
	public void With_double_score_two_kills_count_twice_and_the_fifth_kill_drops_a_star ()
	{
		Play.Start("GamePlay");
		Constant.shouldDoubleScore = true;
		// With three kills already counted, the two kills here are the fourth and fifth.
		Constant.totalKilledEnemiesCount = 3;
		Play.Find<PowerUpHandler>("PowerUpHandler").dropChance = 100;
		var spawner = Play.Find<EnemySpawnerScriptCSS>("EnemySpawner");
		CarBO[] cars = spawner.enemyCars.Select(prefab => ((GameObject)Object.Instantiate(prefab)).GetComponent<CarBO>()).ToArray();
		foreach (CarBO car in cars)
			car.transform.position = new Vector3(0f, 1000f, 0f);
		// The cars are moved to y 1000 and given one 0.02 s frame, so Awake and Start run before
		// they are hit.
		Play.Run(0.02f);
		foreach (CarBO car in cars)
			car.updateHealth(100);
		Play.Run(0.6f);
		// cars[1] shows its score doubled as "40 (*2)". The total of 60 holds the doubled scores
		// of both cars.
		Assert.Equal("40 (*2)", cars[1].scoresText.text);
		Assert.Equal(60, Constant.totalScore);
		Assert.NotNull(GameObject.Find("BonusStar(Clone)"));
	}

	[Fact]
	public void A_bonus_star_hops_falls_and_heals_the_player_it_touches ()
	{
		Play.Start("GamePlay");
		var powerUps = Play.Find<PowerUpHandler>("PowerUpHandler");
		powerUps.dropChance = 100;
		powerUps.checkAndCalulatePowerUpProbability(new Vector3(0f, 500f, 0f));
		GameObject star = GameObject.Find("BonusStar(Clone)");
		Play.Run(0.2f);
		// Dropped at y 500, the star is above 520 after 0.2 s and below 400 by 0.8 s: it hops up
		// before it falls.
		Assert.True(star.transform.localPosition.y > 520f);
		Play.Run(0.6f);
		Assert.True(star.transform.localPosition.y < 400f);
		GamePlayer player = PlayerCar.GetComponent<GamePlayer>();
		player.health = 50;
		// The trigger is sent by hand with the player's collider. Health goes from 50 to 70, and a
		// further 50 from updatePlayerHealthFromPowerUp gives 100, not 120.
		star.SendMessage("OnTriggerEnter", player.collider);
		Assert.True(star.audio.isPlaying);
		Assert.False(star.transform.FindChild("star").gameObject.activeSelf);
		Assert.Equal(70, player.health);
		player.updatePlayerHealthFromPowerUp(50);
		Assert.Equal(100, player.health);
		Play.Run(2.9f);
		// The star is still there 2.9 s after the touch and gone by 3.1 s.
		Assert.True(star);
		Play.Run(0.2f);
		Assert.False(star);
	}

	[Fact]
	public void The_road_scrolls_and_the_pedal_speeds_it_up_to_50_until_the_level_is_complete ()
	{
		// selectedEnvironment is set before Play.Start, so the scene is built with it.
		Constant.selectedEnvironment = 0;
		Play.Start("GamePlay");
		var road = Play.Find<ParallaxHandler>("Road");
		Assert.Same(road.bg2, road.renderer.material);
		Play.Run(0.5f);
		// After 0.5 s the speed reads 10 and the road texture offset has passed -0.4.
		Assert.Equal("10", road.speedText.text);
		Assert.True(road.renderer.material.GetTextureOffset("_MainTex").y < -0.4f);
		road.onPedalPressed();
		// The pedal button shows sprite 3 while pressed and 34 after release.
		Assert.Equal(3, road.button.GetComponent<tk2dSprite>().spriteId);
		Play.Run(10f);
		Assert.Equal("50", road.speedText.text);
		// After 10 s of pedal the speed reads 50 and the needle stands at 190 degrees, compared to
		// one decimal place.
		Assert.Equal(190f, road.needleObj.transform.eulerAngles.z, 1);
		road.onPedalUnPressed();
		Assert.Equal(34, road.button.GetComponent<tk2dSprite>().spriteId);
		Play.Run(1f);
		// One second after release the speed has fallen to 44 or 45.
		Assert.InRange(int.Parse(road.speedText.text), 44, 45);
		Constant.isLevelCompletedShown = true;
		Play.Run(0.1f);
		// Once the level is complete, 0.1 s brings the speed to 0.
		Assert.Equal("0", road.speedText.text);
	}

	[Fact]
	public void Each_load_takes_the_next_environment_and_a_stopped_road_freezes_after_4_s ()
	{
		Constant.selectedEnvironment = 1;
		Play.Start("GamePlay");
		var road = Play.Find<ParallaxHandler>("Road");
		// With index 1 the road uses bg3 and the car sprite is 24. After the reload it uses bg1
		// and sprite 23, so the step past bg3 wraps to bg1.
		Assert.Same(road.bg3, road.renderer.material);
		Assert.Equal(24, PlayerCar.GetComponent<tk2dSprite>().spriteId);
		Play.Load("GamePlay");
		road = Play.Find<ParallaxHandler>("Road");
		Assert.Same(road.bg1, road.renderer.material);
		Assert.Equal(23, PlayerCar.GetComponent<tk2dSprite>().spriteId);
		road.stopParallax();
		Play.Run(3.9f);
		float moving = road.renderer.material.GetTextureOffset("_MainTex").y;
		Play.Run(0.2f);
		float offset = road.renderer.material.GetTextureOffset("_MainTex").y;
		// The offset still changes between 3.9 s and 4.1 s after stopParallax and then holds for
		// another second.
		Assert.NotEqual(moving, offset);
		Play.Run(1f);
		Assert.Equal(offset, road.renderer.material.GetTextureOffset("_MainTex").y);
	}
}
