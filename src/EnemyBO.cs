/// <summary>
/// An enemy car's health, as its CarBO sets it.
/// </summary>
public class EnemyBO : Enemy {
	
	private int maxHealth;
	private int currentHealth;
	
	public void setEnemyMaxHealth(int health)
	{
		maxHealth = health;
	}
	
	public void setEnemyCurrentHealth(int health)
	{
		currentHealth = health;
	}
	
	public int getEnemyCurrentHealth()
	{
		return currentHealth;
	}
}
