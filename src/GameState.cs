using UnityEngine;

/// <summary>
/// Pauses and resumes the game from the device's back button.
/// </summary>
public class GameState : MonoBehaviour {
	
	public void onBackPressed()
	{
		Constant.isGamePaused = !Constant.isGamePaused;
	}
}
