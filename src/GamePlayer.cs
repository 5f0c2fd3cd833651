using UnityEngine;

/// <summary>
/// The player's car (tag Player) and its health.
/// </summary>
public class GamePlayer : MonoBehaviour {
	
	public int maxHealth = 100;
	public int health = 100;
	
	public void updatePlayerHealthFromPowerUp(int healthValue)
	{
		health += healthValue;
		
		if(health > maxHealth)
		{
			health = maxHealth;
		}
	}
}
