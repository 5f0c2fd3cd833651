using UnityEngine;

public class CarCoinsHandler : MonoBehaviour {
	
	public int coinSize = 1;
	
	private GameObject[] coinsSize;
	private GameObject coinObj;
	private GameObject player;

	#region MonoBehaviour
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	/// <summary>
	/// Spawns coinSize coin prefabs from Resources at the parent car's position. A coinSize of zero
	/// spawns nothing.
	/// </summary>
	public void moveGoldCoins () 
	{
			coinsSize = new GameObject[coinSize];
			
			for (int i = 0; i < coinSize; i++ )
			{
				GameObject coin = Instantiate(Resources.Load("Coins")) as GameObject;
				
				// Uses transform.parent, so this must be called while still attached to the car.
				coin.transform.localPosition = new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y,transform.parent.localPosition.z);
				
				coinsSize[i] = coin;
			}
	}
	
	
	void Update () {

	}
	#endregion
}
