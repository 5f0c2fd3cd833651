/*
 * Drives a bonus pickup that hops up with a random sideways drift, dips, then falls 1200 units,
 * each leg chained to the next through an iTween oncomplete callback. Touching the Player plays
 * its sound, hides the star child and heals the player by an amount picked from the bonus upgrade
 * level, then removes the object after powerUpTime seconds.
 */
using UnityEngine;
using System.Collections;

public class BonusStarHandler : MonoBehaviour {
	
	public float powerUpTime = 3f;
	private float xMovement;
	private int healthValue;
	
	#region MonoBehaviour
	void Start () {
		// The saved bonus upgrade level indexes PickUpRepairHealth, so it must fall inside that
		// array.
		healthValue = CarUpgradesConstants.PickUpRepairHealth[PreferenceManager.getPowerUpsUpgradeLevel(Constant.PowerUpType.BONUS)];
		
		StartCoroutine(movePowerUp());
	}
	
	IEnumerator movePowerUp()
	{
		// With int arguments Random.Range returns -30 to 29, and the same drift is added on every
		// leg.
		xMovement = Random.Range(-30, 30);
		
		iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x + xMovement, "y",  gameObject.transform.localPosition.y + 50f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveForward", "islocal", true));
		
		yield return new WaitForSeconds(0.01f);
	}
	
	void MoveForward () 
	{
		// The finished tween component is removed before the next leg starts.
		Destroy(gameObject.GetComponent<iTween>());
		
		iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x + xMovement, "y",  gameObject.transform.localPosition.y - 20, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveDown", "islocal", true));
	}
	
	void MoveDown () 
	{
		Destroy(gameObject.GetComponent<iTween>());
		
		iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x + xMovement, "y", gameObject.transform.localPosition.y - 1200, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "RemoveIT", "looptype", iTween.LoopType.none, "islocal", true));
	}

	void Update () {
		
	}
	#endregion
	
	#region Collider
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag.Equals("Player"))
		{
			((AudioSource)transform.GetComponent(typeof(AudioSource))).audio.Play();
			transform.FindChild("star").gameObject.SetActive(false);
			((GamePlayer)collider.gameObject.transform.GetComponent(typeof(GamePlayer))).updatePlayerHealthFromPowerUp(healthValue);
			// The hidden pickup stays for powerUpTime seconds before it is destroyed.
			StartCoroutine(disablePowerUp());
		}
	}
	
	IEnumerator disablePowerUp()
	{
		yield return new WaitForSeconds(powerUpTime);
		
		Destroy(gameObject.GetComponent<iTween>());
		Destroy(gameObject);
	}
	#endregion
	
	void RemoveIT () 
	{
		
	}
}
