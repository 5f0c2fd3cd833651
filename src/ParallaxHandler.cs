/*
 * Scrolls a background texture vertically at a speed driven by a pedal button, and mirrors that
 * speed on a text readout and a needle. On each start, Constant.selectedEnvironment cycles 0, 1,
 * 2, 0, choosing the matching material and car sprite. A per-frame coroutine adjusts SPEED (more
 * negative is faster), updates the readout, wraps the offset and applies it. stopParallax ends all
 * coroutines 4 s later.
 */
using UnityEngine;
using System.Collections;

public class ParallaxHandler : MonoBehaviour
{
	private float yOffset;
	public float SPEED = 0.5f;
	private bool isStopping;
	public Material bg1;
	public Material bg2;
	public Material bg3;
	private bool shouldIncreaseSpeed;
	public GameObject carSpriteRenderer;
	public GameObject button;
	public GameObject needleObj;
	public TextMesh speedText;
	private int speedValue;
	private int maxSpeed = 50;
	void Start ()
	{
		selectBGRandomly();
		StartCoroutine(startMovement());
	}
	
	/// <summary>
	/// The index advances before use, so a stored 0 selects bg2 and a stored 2 wraps to bg1.
	/// </summary>
	private void selectBGRandomly(){
		if(Constant.selectedEnvironment < 2)
		{
			Constant.selectedEnvironment++;
			
		}
		else
		{
			Constant.selectedEnvironment = 0;
		}
		
		
		int index = Constant.selectedEnvironment;
		
		if(index == 0){
			gameObject.renderer.material = bg1;
			carSpriteRenderer.GetComponent<tk2dSprite>().SetSprite(23);
		}else if(index == 1){
			gameObject.renderer.material = bg2;
			carSpriteRenderer.GetComponent<tk2dSprite>().SetSprite(23);
		}else if(index == 2){
			gameObject.renderer.material = bg3;
			carSpriteRenderer.GetComponent<tk2dSprite>().SetSprite(24);
		}
	}
	
	public void stopParallax()
	{
			isStopping = true;
	    	Invoke("stopMovement", 4);
	}
	
	public void stopMovement()
	{
		StopAllCoroutines();
	}
	
	IEnumerator startMovement ()
	{		
			while(true)
			{
				yield return new WaitForEndOfFrame();
				if(!Constant.isLevelCompletedShown)
				{
					// While the pedal is held, SPEED drops 0.01 per loop down to -5, which reads
					// 50. When released, it climbs back toward -1. The starting 0.5 is not below
					// -1, so it stays 0.5 and the readout shows -5 until the first press.
					if(shouldIncreaseSpeed)
					{
						SPEED -= 0.01f;
						if(SPEED <= -5){
							SPEED = -5;
						}
					}					
					else if(SPEED < -1)
					{
						SPEED += 0.01f;
					}
					speedText.text = ((int)(SPEED * -10)).ToString();
					speedValue = (int)(SPEED * -10);
				}else{
					// After level completion, speed decays by 1% per loop and the readout is
					// forced to 0.
					SPEED *= 0.99f;
					speedText.text =0+"";
					speedValue = 0;
				}
				
				yOffset = yOffset + SPEED * Time.deltaTime;
				// Texture offsets repeat, so subtracting or adding 1 keeps the value small without a
				// visible jump.
				if(yOffset > 1)
				{
					yOffset = yOffset - 1;
				}
				else if(yOffset < -1)
				{
					yOffset = yOffset + 1;
				}
				// A lerp factor of 1 returns the second rotation, so the needle sits at
				// speedValue/maxSpeed × -170 degrees; 25 gives -85.
				needleObj.transform.rotation = Quaternion.Lerp (
				                                                                 Quaternion.Euler (0, 0, transform.eulerAngles.z),
				                                                                 Quaternion.Euler (0, 0, (speedValue/(float)maxSpeed) * -170), 1);
				gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, yOffset));
				yield return Constant._sync(this);
			}
	}
	
	/// <summary>
	/// Every 8 to 19 seconds (the integer Range excludes 20), it draws 0 to 2 and assigns bg3.
	/// </summary>
	IEnumerator startMaterialHandling (){
		while(true){
			yield return new WaitForSeconds(Random.Range(8,20));
			int mat = Random.Range(0,3);
			
			if(mat == 1){
				gameObject.renderer.material = bg3;
			}else if(mat == 2){
				gameObject.renderer.material = bg3;
			}else{
				gameObject.renderer.material = bg3;
			}
		}
		
	}
	
	/// <summary>
	/// Sets both this object's flag and the shared Constant flag, and swaps the button sprite.
	/// </summary>
	public void onPedalPressed(){
		shouldIncreaseSpeed = true;
		button.transform.GetComponent<tk2dSprite>().SetSprite(3);
		Constant.shouldIncreaseSpeed = true;
	}
	
	public void onPedalUnPressed(){
		Constant.shouldIncreaseSpeed = false;
		shouldIncreaseSpeed=false;
		button.transform.GetComponent<tk2dSprite>().SetSprite(34);
	}
	
}
