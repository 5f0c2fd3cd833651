using UnityEngine;

/// <summary>
/// A tutorial panel: its Done button marks tutorial 1 as played, scales the panel down and hides it.
/// </summary>
public class ScaleDownAnim : MonoBehaviour {
	
	public float scaleTime = 0.3f;
	
	public void onDonePressed()
	{
		PreferenceManager.setHasTutorialPlayed(1, true);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", scaleTime, "easetype", iTween.EaseType.linear, "oncomplete", "hidePanel"));
	}
	
	void hidePanel()
	{
		gameObject.SetActive(false);
	}
}
