/*
 * Spawns coinSize copies of the Coins resource at the parent's local position when moveGoldCoins
 * is called, keeping them in the coins array.
 */
using UnityEngine;

public class CarCoinsHandler : MonoBehaviour {
	
	public int coinSize = 1;
	
	private GameObject[] coins;
	private GameObject coinObj;
	private GameObject player;

	#region MonoBehaviour
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	public void moveGoldCoins () 
	{
			coins = new GameObject[coinSize];
			
			for (int i = 0; i < coinSize; i++ )
			{
				// Resources.Load must find a prefab named Coins.
				GameObject coin = Instantiate(Resources.Load("Coins")) as GameObject;
				
				coin.transform.localPosition = transform.parent.localPosition;
				
				coins[i] = coin;
			}
	}
	
	
	void Update () {

	}
	#endregion
}
