/*
 * Controls one enemy car: it moves down the screen at speed, loses health when hit, and at zero
 * flashes, explodes, drops coins, shows a floating score and adds it to the running total. Start
 * adds Constant.increaseHealth to MaxHealth and hides the health bar, while setEnemyStats stores
 * the list index later passed to the spawner's RemoveObjectsFromList. Cars that pass below y
 * 128.2284 with health left are removed and still counted as kills. Every fifth kill counted in
 * showPowerUp asks the power-up handler to try spawning a pickup at the car's position.
 */
using UnityEngine;
using System.Collections;

public class CarBO : MonoBehaviour {
	
	public float speed;
	public float MaxY ;
	public GameObject healthBar;
	public GameObject frontLight;
	public GameObject backLight;
	private int listNum;
	
	public TextMesh scoresText;
	public int MaxHealth ;
	
	public GameObject blast;
	
	private Vector3 driverPos;
	private Quaternion driverRotation;
	
	public bool isObjectCollided;
	
	private GameObject _destination;
	
	#region UnEditors
	
	private int EnemyHealth;
	
	#endregion
	
	public Color[] HitColorShade;
	private Color colorStart;
    private Color colorEnd;
	
	private PowerUpHandler powerUpsHandler;
	
	
	#region Variables
	
	//required in configuration
	public int unlockLevel = 1;
	public int cashGained = 50;
	public float timeToMove = 6f;
	public float attack = 6.0f;
	public float damage = 10.0f;
	public int score = 10;
	
	//private variables
	private float maxSpeed = 400f;
	
	int[] BIG_FISH_HEALTH_UPGRADE = {200, 150, 70, 80, 90, 100, 100, 100, 100, 100};
	
	#endregion
	
	#region MonoBehaviour
	void Start () {
		
		
		if(GameObject.FindGameObjectWithTag("PowerUpHandler")!=null)
		{
			powerUpsHandler = ((PowerUpHandler)GameObject.FindGameObjectWithTag("PowerUpHandler").GetComponent(typeof(PowerUpHandler)));
		}
		
		// Added in Start, so the maximum depends on Constant.increaseHealth at the moment the car
		// spawns.
		MaxHealth += Constant.increaseHealth;
		
		EnemyHealth = MaxHealth;
		healthBar.SetActive(false);
	}
	
	public void moveObjectOnStart () 
	{
		// Moves 1000 local units down over timeToMove seconds; on completion flip destroys the
		// car.
		iTween.MoveTo(gameObject, iTween.Hash("y",  gameObject.transform.localPosition.y - 1000f, "time", timeToMove, "easetype", iTween.EaseType.linear, "oncomplete", "flip", "looptype", iTween.LoopType.none, "islocal", true));
	}
	
	void flip()
	{
		Destroy(gameObject.GetComponent<iTween>());
		Destroy(gameObject);
	}

	void Update () {
		// While paused or collided the car holds its position.
		if(Constant.isGamePaused || isObjectCollided)
		{
			transform.Translate(Vector3.down * Time.deltaTime * 0f);
		}
		else
		{
			//enemy moving crossing the width, remove from scene; a car shot to nothing was counted already
			if(transform.localPosition.y < 128.2284f)
			{
				// Removes the car from the spawner's list under its listNum before it is
				// destroyed.
				updateSpawnerList();
				if(EnemyHealth > 0)
				{
					Constant.totalKilledEnemiesCount++;
					AchievementController.showAchievements();
				}
				
				Destroy(gameObject.GetComponent<iTween>());
				Destroy(gameObject);
			}
			
			// Once the flag is set, speed is pinned at 250 on every later frame, whatever the
			// inspector value.
			if(Constant.shouldIncreaseSpeed)
			{
				speed = 250f;
			}
			// Moves toward y = -600 at speed units per second, so 250 covers 5 units in a 0.02 s
			// frame.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, -600, transform.position.z), Time.deltaTime * speed);
		}
	}
	#endregion
	
	
	#region Collider
	void OnTriggerEnter2D (Collider2D collider)
	{
		// Each enemy car with this script lifts the car it touches by 30 local units over 0.45 s.
		if(collider.gameObject.tag.Equals("enemy"))
		{
			CarBO otherCar = collider.gameObject.GetComponent(typeof(CarBO)) as CarBO;
			
			if( otherCar != null)
			{
				StartCoroutine(moveObjectUpWards(otherCar));
			}
		}
	}
	
	IEnumerator moveObjectUpWards(CarBO car)
	{
		iTween.MoveTo(car.gameObject, iTween.Hash("x", car.transform.localPosition.x, "y", car.transform.localPosition.y + 30, "time", 0.45, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true));
		
		yield return new WaitForSeconds(0.45f);
	}
	#endregion
	
	#region Hit Functions
	//update total health
	public void updateHealth(int delta)
	{
		EnemyHealth -= delta;
		
		// Example: MaxHealth 100 after 35 damage gives 0.65, which turns the bar orange.
		float healthPercent = (float) EnemyHealth / (float) MaxHealth;    // health from 1.0 to 0.0
		
		updateProgressBarColor(healthPercent);
		
		StartCoroutine(fireEffect());
		
		// At zero or below the car's tween stops, the bar is emptied and the death sequence
		// starts.
		if(EnemyHealth <= 0)
		{
			Destroy(gameObject.GetComponent<iTween>());
			
			healthBar.gameObject.transform.localScale = new Vector3(0f, 1f, 1f);
			updateSpawnerList();
			
			BlastAnim();
		}
	}
	
	private void updateSpawnerList()
	{
		if(GameObject.FindGameObjectWithTag("EnemySpawnerManager")!=null)
		{
			((EnemySpawnerScriptCSS)GameObject.FindGameObjectWithTag("EnemySpawnerManager").GetComponent(typeof(EnemySpawnerScriptCSS))).RemoveObjectsFromList(listNum, gameObject);
		}
	}
	
	private void updateProgressBarColor(float health)
	{
		// Above 0.7 is green, above 0.4 orange, otherwise red; a value above 1 leaves the colour
		// unchanged.
		if(health <= 1f && health > 0.70)
		{
			healthBar.gameObject.GetComponent<tk2dSprite>().color = new Color32(42,150,64,255);
		}
		else if(health <= 0.70 && health > 0.40)
		{
			healthBar.gameObject.GetComponent<tk2dSprite>().color = new Color32(255,133,0,255);
		}
		else if(health <= 0.40)
		{
			healthBar.gameObject.GetComponent<tk2dSprite>().color = new Color32(255,0,0,255);
		}
	}
	
	/// <summary>
	/// HitColorShade needs at least two entries: index 1 is the hit flash, index 0 the tint
	/// restored after 0.1 s.
	/// </summary>
	private IEnumerator fireEffect()
	{
		(gameObject.transform.FindChild("car").GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = HitColorShade[1];
		
		yield return new WaitForSeconds(0.1f);
		
		(gameObject.transform.FindChild("car").GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = HitColorShade[0];
	}

	// death anim
	private void BlastAnim() {

		StartCoroutine(playBlastAnimation());
	}
	
	private IEnumerator playBlastAnimation()
	{
		((BoxCollider2D)gameObject.transform.GetComponent(typeof(BoxCollider2D))).enabled = false;
		
		// The collider is disabled first so the dying car takes no more trigger hits, then the car
		// sprite is swapped for the blast.
		gameObject.transform.FindChild("car").gameObject.SetActive(false);
		blast.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		
		if(gameObject.transform.FindChild("coins")!=null)
		{
			(gameObject.transform.FindChild("coins").GetComponent(typeof(CarCoinsHandler)) as CarCoinsHandler).moveGoldCoins();
			// Detaching the coins object lets it move independently of the car.
			gameObject.transform.FindChild("coins").gameObject.transform.parent = null;
		}
		
		yield return new WaitForSeconds(0.25f);
		
		blast.gameObject.SetActive(false);
		
		StartCoroutine(showScore());
	}
	
	private IEnumerator showScore()
	{
		// The text is detached so it no longer moves with the car.
		scoresText.transform.parent = null;
		
		// Double-score mode shows and adds twice the score, so 10 becomes "20 (*2)".
		if(Constant.shouldDoubleScore)
		{
			 scoresText.text = (score * 2).ToString() + " (*2)";
			 Constant.totalScore += score * 2;
		}
		else
		{
			scoresText.text = score.ToString();
			Constant.totalScore += score;
		}
		
		yield return new WaitForSeconds(0.1f);
		
		StartCoroutine(Fade(scoresText.gameObject, 1.5f, 0f));
	}

	IEnumerator Fade (GameObject text, float time, float targetAlpha)
    {
        text.SetActive(true);
		
		iTween.MoveTo(text, iTween.Hash("y",  text.transform.localPosition.y + 30f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true));
       
		// Each car that reaches this point adds one kill to the shared count.
		showPowerUp();
       
		yield return new WaitForSeconds(0.5f);
		
		Destroy(scoresText.GetComponent(typeof(iTween)));
		
		text.GetComponent<TextMesh>().color = colorEnd;
		
		Destroy(text);      
		
		yield return new WaitForSeconds (0.02f);
    }
	
	#endregion
	
	public void showPowerUp()
	{
		Constant.totalKilledEnemiesCount++;
		
		// For example the 5th, 10th and 15th kills each trigger a probability check; cars leaving
		// the screen count toward the same total.
		if(Constant.totalKilledEnemiesCount % 5 == 0)
		{
			powerUpsHandler.checkAndCalulatePowerUpProbability(gameObject.transform.localPosition);
		}
	}
	
	/// <summary>
	/// Records this car's spawner list index and copies max and current health to the attached
	/// EnemyBO, which must be present.
	/// </summary>
	public void setEnemyStats(int count)
	{
		listNum = count;
		
		EnemyBO enemyScriptsObj = this.GetComponent(typeof(EnemyBO)) as EnemyBO;
		
		enemyScriptsObj.setEnemyMaxHealth(MaxHealth);
		enemyScriptsObj.setEnemyCurrentHealth(EnemyHealth);
		
		if(enemyScriptsObj.getEnemyCurrentHealth() <= 0)
		{
		}
	}
}
