using UnityEngine;

/// <summary>
/// Drops a bonus star, by a chance, where an enemy was destroyed.
/// </summary>
public class PowerUpHandler : MonoBehaviour {
	
	public GameObject bonusStar;
	
	// Chance in percent that a star drops when asked.
	public int dropChance = 50;
	
	public void checkAndCalulatePowerUpProbability(Vector3 position)
	{
		if(Random.Range(0, 100) < dropChance)
		{
			GameObject star = Instantiate(bonusStar) as GameObject;
			star.transform.localPosition = position;
		}
	}
}
