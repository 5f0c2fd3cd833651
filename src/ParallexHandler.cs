/*
 * Scrolls this object's texture downward at SPEED per second from Start. stopParallax freezes the
 * offset but keeps applying it, while stopMovement ends the loop.
 */
using UnityEngine;
using System.Collections;

public class ParallexHandler : MonoBehaviour
{
	private float yOffset;
	public float SPEED = 0.5f;
	private bool isStopping;
	void Start ()
	{
		startParallex();
	}
	
	public void stopParallax()
	{
			isStopping = true;
	}
	
	public void startParallex ()
	{		
		StartCoroutine(startMovement());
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
				if(!isStopping)
					yOffset = yOffset - SPEED * Time.deltaTime;
				

				// Only the lower wrap is checked, since with a positive SPEED the offset only
				// decreases.
				if(yOffset < -1)
					yOffset = yOffset + 1;
				
				
				renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, yOffset));
				yield return Constant._sync(this);
			}
	}
	
	
}
