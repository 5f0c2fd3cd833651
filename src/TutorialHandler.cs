using UnityEngine;

/// <summary>
/// Shows the tutorial panel of one step at a time; steps count from 1.
/// </summary>
public class TutorialHandler : MonoBehaviour {
	
	public GameObject[] stepPanels;
	
	public void moveNext(int step)
	{
		for(int i = 0; i < stepPanels.Length; i++)
		{
			stepPanels[i].SetActive(i + 1 == step);
		}
	}
}
