using UnityEngine;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// The Facebook leaderboard panel: a line for each entry in its TextMesh.
/// </summary>
public class LeaderBoardHandler : MonoBehaviour {
	
	private GameObject leaderboardButton;
	
	public void Show(List<LeaderboardEntry> entries, GameObject button)
	{
		leaderboardButton = button;
		string lines = "";
		
		foreach(LeaderboardEntry entry in entries)
		{
			lines += entry.rank + ". " + entry.name + "  " + entry.score + "\n";
		}
		
		GetComponent<TextMesh>().text = lines;
	}
	
	/// <summary>
	/// The close button: hides the panel and lets the leaderboard button be pressed again.
	/// </summary>
	void onClosePressed()
	{
		gameObject.SetActive(false);
		leaderboardButton.collider.enabled = true;
	}
}
