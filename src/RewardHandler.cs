using UnityEngine;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// Gives coins the first time the player tops a Facebook leaderboard of two or more.
/// </summary>
public class RewardHandler : MonoBehaviour {
	
	public int reward = 500;
	
	public void checkForRewards()
	{
		List<LeaderboardEntry> leaderboard = FacebookManager.Instance.getFriendsDatafromPrefernces();
		
		if(leaderboard.Count >= 2 && leaderboard[0].isPlayer && !PreferenceManager.getHasRewardTaken())
		{
			PreferenceManager.setHasRewardTaken();
			PreferenceManager.setCoins(PreferenceManager.getCoins() + reward);
		}
	}
}
