using UnityEngine;

/// <summary>
/// Anything on the road that counts as an enemy.
/// </summary>
public class Enemy : MonoBehaviour {
	
	public bool isAlive = true;
}
