using UnityEngine;

/// <summary>
/// The gameplay HUD: the count of enemies alive and the level-complete panel.
/// </summary>
public class HUDScript : MonoBehaviour {
	
	public TextMesh enemiesText;
	public GameObject levelCompletePanel;
	
	public void setZombieCount()
	{
		enemiesText.text = Constant.AliveEnemyCount.ToString();
	}
	
	/// <summary>
	/// Shows the panel, marks the level complete and keeps the best score.
	/// </summary>
	public void showLevelCompletePanel()
	{
		levelCompletePanel.SetActive(true);
		Constant.isLevelCompletedShown = true;
		PreferenceManager.SetIsLevelComplete(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL);
		
		if(Constant.totalScore > PreferenceManager.getPlayerScore())
		{
			PreferenceManager.setPlayerScore(Constant.totalScore);
		}
	}
}
