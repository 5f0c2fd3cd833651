/*
 * Runs the main menu scene. Awake hides the bottom banner and requests the top one. Start then
 * restarts the background music if it is silent, opens the first tutorial if needed, picks which
 * ad to show, and redraws any cached Facebook leaderboard. The Facebook handlers chain through
 * login when signed out: the leaderboard path logs in, posts the saved score, then re-enters
 * onLeaderBoardPressed, while the friends path logs in and re-enters onFbFriendsButtonPressed.
 * Other handlers start the gameplay scene, toggle sound, restore or buy in-app items, and open
 * platform achievements after sign-in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class MainMenuScript : MonoBehaviour
{
		private GameObject DoorUp;
		private GameObject DoorDown;
		private GameObject PlayBtn;
		private GameObject StoreBtn;
		
		public GameObject TutorialPanel;
		public GameObject RateUsPanel;
		
		private static bool isPlayPressed = false;
		
		public LeaderBoardHandler leadboardHandlerScript;
		public FriendsInvitationHandler fbHandlerScript;
		public GameObject btnLeaderboard;
		
		/// <summary>
		/// Last friend list and last leaderboard returned by the Facebook requests, kept between
		/// callbacks.
		/// </summary>
		private List<Profile> fbList;
		private List<LeaderboardEntry> fbLeaderBoardList;
		
		private InAppHandler inapp;
		

	private void Start ()
	{  	
			// The current scene is set before any ad or music calls below run.
			Constant.Current_Scene = Constant.Scenes.MainMenu; 
			// PlayGameMusic is called only when the music object exists and its audio is stopped,
			// so returning to the menu does not restart a playing track.
			if(GameObject.Find("BGMusic")!=null && GameObject.Find("BGMusic").GetComponent<BGAudio>().audio.isPlaying==false)
				GameObject.Find("BGMusic").GetComponent<BGAudio>().PlayGameMusic();
					
			Constant.totalKilledEnemiesCount=PreferenceManager.totalKilledEnemies();
			Constant.Current_Scene = Constant.Scenes.MainMenu;
			
     		// Tutorial 1 opens on every menu visit until its played flag is saved.
     		if(!PreferenceManager.getHasTutorialPlayed(1))
				TutorialPanel.SetActive(true);
			
			AdManager.LoadMopubInterstitial();
			
			//FuelManger
			if(PreferenceManager.getFuelValue() == -1)
			{
				PreferenceManager.setFuelValue(1);
				FuelManager.FillFuel();
			}
			
			// Islaunched is static, so the launch content appears at most once per run, and only
			// after level 1,2 is complete. Until then neither ad shows, and the check repeats on
			// each visit. Once the flag is set, every later visit shows the Mopub interstitial.
			if(!AdManager.Islaunched)
			{
				if(PreferenceManager.GetIsLevelComplete(1,2))
				{
					AdManager.Islaunched = true;
					AdManager.ShowPHContent("game_launch");
				}
			}
			else
			{
				AdManager.ShowMopubInterstitial();
			}
			
			if(!PreferenceManager.getRatedUs()){
			}
				
			
			// A non-empty saved leaderboard string means friend scores are cached, so they are
			// shown at once with no network request.
			if(!PreferenceManager.getLeaderboardInfo().Equals(""))
			{
				List<LeaderboardEntry> leaderboard = FacebookManager.Instance.getFriendsDatafromPrefernces();
				this.leadboardHandlerScript.gameObject.SetActive(true);
				this.leadboardHandlerScript.Show(leaderboard,btnLeaderboard);
			}
	} 
	
	/// <summary>
	/// Awake runs before Start, so the banners are switched before the menu logic runs: the bottom
	/// banner is hidden and the top banner is requested when not already loaded.
	/// </summary>
	void Awake()
	{
		if(AdManager.isBottomBannerLoaded && AdManager.bannerViewAtBottom != null)
		{
			AdManager.HideAdmobBanner(AdManager.bannerViewAtBottom);
		}
			
		//Show Admob Banner TOP
		if(!AdManager.isTopBannerLoaded)
		{
			AdManager.RequestAdmobBanner();
			AdManager.ShowAdmobBanner(AdManager.bannerView);
		}
	
	}

	
	/// <summary>
	/// Each of the three objects is first pushed off its place, then tweened back one at a time,
	/// one second apart, for three seconds in all.
	/// </summary>
	public IEnumerator animateButtons()
	{
		GameObject.Find("mainmenubtns").transform.position = new Vector3(GameObject.Find("mainmenubtns").transform.position.x-200,GameObject.Find("mainmenubtns").transform.position.y-200,1.0f);
		GameObject.Find("Logo").transform.position = new Vector3(GameObject.Find("Logo").transform.position.x,GameObject.Find("Logo").transform.position.y+300,1.0f);
		GameObject.Find("Play").transform.position = new Vector3(GameObject.Find("Play").transform.position.x+300,GameObject.Find("Play").transform.position.y,1.0f);
		// MoveTo reads the position again after the shift, so adding 200 back returns mainmenubtns
		// to its starting x and y. The target z becomes -2.
		iTween.MoveTo(GameObject.Find("mainmenubtns"),new Vector3(GameObject.Find("mainmenubtns").transform.position.x+200,GameObject.Find("mainmenubtns").transform.position.y+200,-2.0f),1.0f);
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("Logo"),new Vector3(GameObject.Find("Logo").transform.position.x,GameObject.Find("Logo").transform.position.y-300,-2.0f),1.0f);	
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("Play"),new Vector3(GameObject.Find("Play").transform.position.x-300,GameObject.Find("Play").transform.position.y,-1.0f),1.0f);
		yield return new WaitForSeconds(1.0f);
	}
	

	
	private void Update()
	{
			
	}
	
	/// <summary>
	/// Marks that the user played, resets to episode 1, and loads the gameplay scene.
	/// </summary>
	private void ButtonPlayPresssed()
	{
		Constant.isUserPlayedGame=true;
		Constant.CURRENT_EPISODE=1;	
		Application.LoadLevel (Constant.SceneNames.GamePlayScene);
	}
	
	private void restoreButton()
	{
		InAppHandler.restorePurchase();
	}
	
	private void ButtonSoundPresssed()
	{
		Constant.handleSound();
		Debug.Log("SoundPressed");
	}
	
	/// <summary>
	/// Removes a GameState object left from an earlier game, if one exists.
	/// </summary>
	private void DestroyPrevGameState()
	{
		GameObject gameState = GameObject.FindGameObjectWithTag("GameState");
		
		if(gameState != null)
			Destroy(gameState);
	}
	
	/// <summary>
	/// When logged in, the friend list replaces the leaderboard panel. Otherwise a login is
	/// started, and its success calls this method again.
	/// </summary>
	private void onFbFriendsButtonPressed()
	{
		if(FacebookManager.Instance.LoggedIn)
		{
			FacebookManager.Instance.RequestFriends((newFbList) =>
			{
				fbList = newFbList;
				this.fbHandlerScript.gameObject.SetActive(true);
				this.leadboardHandlerScript.gameObject.SetActive(false);
				this.fbHandlerScript.Show(fbList);
				
			},
			((string reason) =>
			{ 
				Debug.LogError("onFbFriendsButtonPressed"+reason);
			}));
			
		}
		else
		{
			loginToFbFriends();
		}
	}
	
	
	
	/// <summary>
	/// After the saved score is posted, the leaderboard is reopened to show it. A failure is
	/// ignored.
	/// </summary>
	private void onFbSumbitScore()
	{
		FacebookManager.Instance.PostScore(PreferenceManager.getPlayerScore(),()=>{
			onLeaderBoardPressed();
		},
		((string reason) =>
		{
		}));
	}
	
	public void devicePauseButtonPressed(){
		GameObject.Find("GameState").GetComponent<GameState>().onBackPressed();
	}
	
	/// <summary>
	/// On success, the leaderboard button's collider is turned off while the panel shows, the
	/// friends panel is hidden, and RewardHandler on this object checks for rewards before the list
	/// is drawn.
	/// </summary>
	private void onLeaderBoardPressed()
	{
		if(FacebookManager.Instance.LoggedIn)
		{
			FacebookManager.Instance.RequestScores((leaderboard) =>
			{
				btnLeaderboard.collider.enabled=false;
				this.fbHandlerScript.gameObject.SetActive(false);
				fbLeaderBoardList = leaderboard;
				this.GetComponent<RewardHandler>().checkForRewards();
				this.leadboardHandlerScript.gameObject.SetActive(true);
				this.leadboardHandlerScript.Show(fbLeaderBoardList,btnLeaderboard);
			},
			((string reason) =>
			{
				Debug.LogError("fbreason"+reason);
			}));
		}
		else
		{
			loginToFbLeaderBoard();
		}
	}
	
	
	/// <summary>
	/// The permissions asked include publish_actions, which the score post that follows depends on.
	/// </summary>
	private void loginToFbLeaderBoard()
	{
		FacebookManager.Instance.Login("public_profile,user_friends,publish_actions",() =>
		{
				onFbSumbitScore();
		},
		((string reason) =>
		{
			Debug.LogError("loginToFb"+reason);
		}));
	}
	
	/// <summary>
	/// Same login, but success loops back to the friends flow.
	/// </summary>
	private void loginToFbFriends()
	{
		FacebookManager.Instance.Login("public_profile,user_friends,publish_actions",() =>
		{
			onFbFriendsButtonPressed();
			
		},
		((string reason) =>
		{
			Debug.LogError("loginToFb"+reason);
		}));
	}
	
	private void removeAds()
	{
		// Buys the item with the id "cce.noads" through the cached InAppHandler.
		getInAppHandler().purchasItem("cce.noads");
	}
	
	/// <summary>
	/// The handler is looked up by object name on first use only, then reused.
	/// </summary>
	private InAppHandler getInAppHandler(){
		if(inapp == null){
			inapp =GameObject.Find("InAppHandler").GetComponent<InAppHandler>();
		}
		
		return inapp;
	}
	
	/// <summary>
	/// When signed out, this only signs in, so the user must press again to see achievements.
	/// </summary>
	private void OnAchievemtsPressed()
	{
		if(AchievementController.IsLoggedIn())
		{
			AchievementController.DisplayAchievement();
		}
		else
		{
			AchievementController.SignIn();
		}
	}
	
	/// <summary>
	/// Differs from onLeaderBoardPressed only by case. This one opens the platform leaderboard, not
	/// the Facebook one.
	/// </summary>
	private void OnLeaderBoardPressed()
	{
		if(AchievementController.IsLoggedIn())
		{
			AchievementController.DisplayLeaderboard();
		}
		else
		{
			AchievementController.SignIn();
		}
	}
}
