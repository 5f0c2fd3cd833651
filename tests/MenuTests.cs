/*
 * Drives the main menu scene through the Play helpers and checks what it does. Each test first
 * calls Play.Start, which wipes PlayerPrefs, resets input and the shared Constant flags, loads the
 * scene and runs one 0.02 s frame. It then presses buttons by sending handler messages, advances
 * time with Play.Run or Runner.Step, and reads scene objects back by name. Play.Load reloads
 * without wiping preferences, so a second load shows what the menu makes of saved state. Console
 * output is captured with Play.Log and matched as text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Reaches a MainMenu handler by name, as a button press would; the scene must be loaded, or
	/// GameObject.Find returns null and the call throws.
	/// </summary>
	private static void Press (string handler)
	{
		GameObject.Find("MainMenu").SendMessage(handler);
	}

	[Fact]
	public void The_menu_starts_its_music_tutorial_fuel_and_top_banner ()
	{
		// These flags are static and outlive a scene load, so they are cleared first for the
		// banner and launch-ad checks to start from nothing.
		AdManager.Islaunched = AdManager.isTopBannerLoaded = false;
		// Passing false marks tutorial 1 unplayed, which is why the tutorial panel must appear;
		// the captured log shows that no launch ad ran.
		string log = Play.Log(() => Play.Start("MainMenu", false));
		Assert.True(GameObject.Find("BGMusic").audio.isPlaying);
		Assert.NotNull(GameObject.Find("TutorialPanel"));
		// The fuel is full because the preferences were just wiped, so this counts as a first
		// start.
		Assert.Equal(FuelManager.MAX_FUEL, PreferenceManager.getFuelValue());
		Assert.Equal("top banner", AdManager.shownBanner);
		Assert.DoesNotContain("game_launch", log);
		Assert.Null(GameObject.Find("LeaderboardPanel"));
	}

	[Fact]
	public void Done_on_the_tutorial_panel_hides_it_and_lets_the_car_steer_after_Play ()
	{
		Play.Start("MainMenu", false);
		GameObject.Find("TutorialPanel").SendMessage("onDonePressed");
		// Run(0.4f) steps twenty 0.02 s frames, which gives the panel time to leave before it is
		// looked up.
		Play.Run(0.4f);
		Assert.Null(GameObject.Find("TutorialPanel"));
		Press("ButtonPlayPresssed");
		// Full right input held for 0.5 s (25 frames) should carry the car past x 5.
		Input.axes["Horizontal"] = 1f;
		Play.Run(0.5f);
		Assert.True(GameObject.Find("PlayerCar").transform.position.x > 5f);
	}

	[Fact]
	public void The_fuel_is_filled_on_the_first_start_only_and_the_tutorial_panel_stays_once_played ()
	{
		Play.Start("MainMenu");
		PreferenceManager.setFuelValue(2);
		// Load keeps the preferences, so the fuel set to 2 must not be refilled, and the played
		// tutorial keeps its panel away.
		Play.Load("MainMenu");
		Assert.Equal(2, PreferenceManager.getFuelValue());
		Assert.Null(GameObject.Find("TutorialPanel"));
	}

	[Fact]
	public void The_launch_ad_shows_once_level_1_2_is_complete_and_the_interstitial_after ()
	{
		AdManager.Islaunched = false;
		Play.Start("MainMenu");
		// With this level marked complete, the next load shows the launch ad and the load after it
		// shows an interstitial instead.
		PreferenceManager.SetIsLevelComplete(1, 2);
		string first = Play.Log(() => Play.Load("MainMenu"));
		string second = Play.Log(() => Play.Load("MainMenu"));
		Assert.Contains("showing game_launch", first);
		// The "interstitial loaded" text is removed so that only an interstitial actually shown
		// fails this check.
		Assert.DoesNotContain("interstitial", first.Replace("interstitial loaded", ""));
		Assert.DoesNotContain("game_launch", second);
		Assert.Contains("showing the interstitial", second);
	}

	[Fact]
	public void A_cached_leaderboard_is_shown_at_start ()
	{
		Play.Start("MainMenu");
		PreferenceManager.setLeaderboardInfo("Ann,30,False\nYou,10,True");
		Play.Load("MainMenu");
		// Each cached row is name, score and flag; the panel numbers the rows and drops the flag,
		// so "Ann,30,False" becomes "1. Ann  30".
		Assert.Equal("1. Ann  30\n2. You  10\n", Play.Find<TextMesh>("LeaderboardPanel").text);
	}

	[Fact]
	public void Menu_buttons_play_mute_pause_and_slide_the_menu_in ()
	{
		Play.Start("MainMenu");
		Press("ButtonSoundPresssed");
		Assert.Equal(0f, AudioListener.volume);
		Press("ButtonSoundPresssed");
		Assert.Equal(1f, AudioListener.volume);
		Press("devicePauseButtonPressed");
		Assert.True(Constant.isGamePaused);
		Constant.isGamePaused = false;
		var menu = Play.Find<MainMenuScript>("MainMenu");
		menu.StartCoroutine(menu.animateButtons());
		// Right after the coroutine starts, the Play button sits off to the side at x 300; after
		// 3.1 s it has slid to 0.
		Assert.Equal(300f, GameObject.Find("Play").transform.position.x);
		Play.Run(3.1f);
		Assert.Equal(Vector3.zero, GameObject.Find("mainmenubtns").transform.position - new Vector3(0f, 0f, -2f));
		Assert.Equal(0f, GameObject.Find("Play").transform.position.x, 3);
		Press("ButtonPlayPresssed");
		Assert.NotNull(GameObject.Find("PlayerCar"));
		Assert.True(Constant.isUserPlayedGame);
	}

	[Fact]
	public void The_facebook_leaderboard_logs_in_posts_the_best_score_and_rewards_the_top_once ()
	{
		string friends = Path.GetTempFileName();
		File.WriteAllText(friends, "Ann,30\nBob,5\n");
		// Points the menu's friend list at a temporary file of name,score lines; the player's
		// score of 20 is ranked between them.
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", friends);
		try
		{
			Play.Start("MainMenu");
			PreferenceManager.setPlayerScore(20);
			Press("onLeaderBoardPressed");
			Assert.Equal("1. Ann  30\n2. You  20\n3. Bob  5\n", Play.Find<TextMesh>("LeaderboardPanel").text);
			Assert.False(GameObject.Find("btnLeaderboard").collider.enabled);
			Assert.Equal(0, PreferenceManager.getCoins());
			Press("onFbFriendsButtonPressed");
			Assert.Equal("Ann\nBob\n", Play.Find<TextMesh>("FriendsPanel").text);
			Assert.Null(GameObject.Find("LeaderboardPanel"));
			PreferenceManager.setPlayerScore(40);
			Press("onFbSumbitScore");
			Press("onFbSumbitScore");
			// A submitted 40 beats Ann's 30 and takes the top, worth 500 coins; the second submit
			// must not pay again.
			Assert.Equal(500, PreferenceManager.getCoins());
			GameObject.Find("LeaderboardPanel").SendMessage("onClosePressed");
			Assert.Null(GameObject.Find("LeaderboardPanel"));
			Assert.True(GameObject.Find("btnLeaderboard").collider.enabled);
		}
		finally
		{
			// Cleared in finally so that a failed assert cannot leak the friend file into later
			// tests.
			Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", null);
			File.Delete(friends);
		}
	}

	[Fact]
	public void A_refused_facebook_request_is_logged ()
	{
		// An unreadable path makes the friends request fail, which the menu logs instead of
		// opening a panel.
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", "/nonexistent/friends.csv");
		try
		{
			Play.Start("MainMenu");
			string log = Play.Log(() => Press("onFbFriendsButtonPressed"));
			Assert.Contains("Error: onFbFriendsButtonPressed", log);
			Assert.Null(GameObject.Find("FriendsPanel"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", null);
		}
	}

	[Fact]
	public void The_store_answers_unpaid_to_remove_ads_and_restore ()
	{
		Play.Start("MainMenu");
		string log = Play.Log(() => { Press("removeAds"); Press("restoreButton"); });
		Assert.Contains("cce.noads is not bought: unpaid", log);
		Assert.Contains("nothing to restore: unpaid", log);
	}

	[Fact]
	public void Game_services_sign_in_on_the_first_press_and_show_on_the_next ()
	{
		Play.Start("MainMenu");
		AchievementController.UnlockAchievement("ACHIEVEMENT_ID_1");
		PreferenceManager.setPlayerScore(80);
		// The first press only signs in; the same press again lists the unlocked achievements.
		Assert.Contains("signed in", Play.Log(() => Press("OnAchievemtsPressed")));
		Assert.Contains("Achievements: ACHIEVEMENT_ID_1;", Play.Log(() => Press("OnAchievemtsPressed")));
		Assert.Contains("best score 80", Play.Log(() => Press("OnLeaderBoardPressed")));
	}

	[Fact]
	public void The_menu_road_scrolls_until_stopped ()
	{
		Play.Start("MainMenu");
		var road = Play.Find<ParallexHandler>("MenuRoad");
		Play.Run(0.5f);
		float offset = road.renderer.material.GetTextureOffset("_MainTex").y;
		// Half a second of scrolling puts the offset near -0.25, about -0.5 per second.
		Assert.InRange(offset, -0.27f, -0.23f);
		road.stopParallax();
		Play.Run(0.5f);
		Assert.Equal(offset, road.renderer.material.GetTextureOffset("_MainTex").y, 3);
	}

	[Fact]
	public void Move_animations_go_by_fractions_of_the_screen ()
	{
		Play.Start("MainMenu");
		var mover = Play.Find<MoveAnimationHandler>("MenuCar");
		Play.Run(1.1f);
		Assert.Equal(288f, mover.transform.position.x, 2);
		mover.moveObjectToAnimate(0.5f, 0.1f);
		Play.Run(0.6f);
		// The car reaches x 288 after 1.1 s; the next move then takes it to 403.2, and
		// moveBikeInCenter brings it back to 0.
		Assert.Equal(403.2f, mover.transform.position.x, 2);
		mover.moveBikeInCenter(0.5f, 0f);
		Play.Run(0.6f);
		Assert.Equal(0f, mover.transform.position.x, 2);
	}

	[Fact]
	public void The_end_message_is_sent_once_every_moved_object_is_done ()
	{
		Play.Start("MainMenu");
		var mover = Play.Find<MoveAnimationHandler>("MenuCar");
		Play.Run(1.1f);
		// The mover must send onBackPressed to GameState, which pauses the game, only after both
		// objects have arrived.
		mover.gameObjsToMov = new[] { GameObject.Find("Logo"), GameObject.Find("Play") };
		mover.movEndGameObj = GameObject.Find("GameState");
		mover.movEndFunction = "onBackPressed";
		mover.StartMoveAnimation();
		Play.Run(1.1f);
		Assert.Equal(288f, GameObject.Find("Play").transform.position.x, 2);
		Assert.True(Constant.isGamePaused);
	}

	[Fact]
	public void The_logo_sways_and_the_mover_goes_up_on_slow_frames_and_down_on_fast_ones ()
	{
		Play.Start("MainMenu");
		Transform logo = GameObject.Find("Logo").transform;
		Transform smoke = GameObject.Find("Smoke").transform;
		Play.Run(2f);
		Assert.InRange(logo.localRotation.eulerAngles.z, 4.9f, 5.2f);
		float y = smoke.position.y;
		Runner.Step(0.02f);
		// A 0.02 s frame lifts the smoke by 1 and a following 0.01 s frame drops it back by 0.5.
		Assert.Equal(y + 1f, smoke.position.y, 3);
		Runner.Step(0.01f);
		Assert.Equal(y + 0.5f, smoke.position.y, 3);
	}

	[Fact]
	public void Car_store_data_lines_up_by_car_index ()
	{
		// Every array shares the car index, so entry 2 of each holds the same car's name, unlock
		// level, price and sprite.
		Assert.Equal("Missile \n   Car", CarStoreDataHandler.CarsName[2]);
		Assert.Equal(20, CarStoreDataHandler.CarsUnlockLevel[2]);
		Assert.Equal(200, CarStoreDataHandler.CarsPriceAfterUnlock[2]);
		Assert.Equal("green", CarStoreDataHandler.carsSpriteInfo[2]);
	}
}
