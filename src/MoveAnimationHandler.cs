/*
 * Runs a configurable iTween move or scale on one or more objects. Offsets are scaled by the
 * screen's world width and height, so motion stays proportional across screens. Start falls back
 * to this object when the list is empty, and on a later frame runs StartMoveAnimation if playType
 * is OnStart; with Custom it waits for an outside call. Every finished tween reports to
 * OnAnimComplete, which sends movEndFunction to movEndGameObj once every listed object has
 * finished. The other public methods make one-off moves of this object alone.
 */
using UnityEngine;
using System.Collections;

public class MoveAnimationHandler : MonoBehaviour
{
	public Vector3 movVector;
	public float totalTime;
	public float timeToMoveAgain;
	public GameObject[] gameObjsToMov;
	public GameObject movEndGameObj;
	public string movEndFunction;
	private float timeToMove;
	public float delay;
	public iTween.EaseType easeType;
	public float startingTime;
	private int callBackCount;
	private bool isObjectDead;
	private float screenWidth,screenHeight;
	private int wobbleCount = 0;
	
	public AnimationType animType = AnimationType.None;
	public ConsiderX considerX = ConsiderX.No;
	public ConsiderY considerY = ConsiderY.No;
	public ConsiderZ considerZ = ConsiderZ.No;
	public PlayType playType = PlayType.OnStart;
	
	public enum AnimationType
	{
		MoveTo,
		MoveBy,
		ScaleTo,
		None
	}
	
	public enum PlayType
	{
		OnStart,
		Custom
	}
	
	public enum ConsiderX
	{
		Yes,
		No
	}
	
	public enum ConsiderY
	{
		Yes,
		No
	}
	
	public enum ConsiderZ
	{
		Yes,
		No
	}
	
	void Start ()
	{
		isObjectDead = false;
		// Tweens last totalTime minus 2 seconds; totalTime 5 gives 3 s, and a totalTime of 2 or
		// less gives no positive duration.
		timeToMove = totalTime - 2f;
		screenWidth = ScreenResolutionHandler.screenWorldWidth;
		screenHeight = ScreenResolutionHandler.screenWorldHeight;
		
		if(gameObjsToMov.Length == 0)
		{
			gameObjsToMov = new GameObject[1];
			gameObjsToMov[0] = gameObject;	
		}
		
		StartCoroutine(moveObjects());
	}
	
	IEnumerator moveObjects ()
	{
		// Waiting zero seconds still defers the start to a later frame.
		yield return new WaitForSeconds(0);
		if(playType == PlayType.OnStart)	
			StartMoveAnimation();
	}
	
	public void StartMoveAnimation()
	{	
		isObjectDead = false;
		timeToMove = totalTime - 2f;
		screenWidth = ScreenResolutionHandler.screenWorldWidth;
		screenHeight = ScreenResolutionHandler.screenWorldHeight;
		
		if(gameObjsToMov.Length == 0)
		{
			gameObjsToMov = new GameObject[1];
			gameObjsToMov[0] = gameObject;	
		}
		
		Hashtable parameterTable = new Hashtable ();
		
		// Only the selected axes go into the table; the others keep their current values. For
		// example, a world width of 10 and movVector.x 0.5 give x = 5. z is scaled by height, not
		// depth.
		if(considerX == ConsiderX.Yes)
			parameterTable.Add("x",screenWidth * movVector.x);
		if(considerY == ConsiderY.Yes)
			parameterTable.Add("y",screenHeight * movVector.y);
		if(considerZ == ConsiderZ.Yes)
			parameterTable.Add("z",screenHeight * movVector.z);
		
		parameterTable.Add("time",timeToMove);
		parameterTable.Add("delay",delay);
		// Because the completion target is this object, OnAnimComplete runs here even when other
		// objects are tweened.
		parameterTable.Add("oncomplete","OnAnimComplete");
		parameterTable.Add("oncompletetarget" , gameObject);
		parameterTable.Add("easetype",easeType);
			
		// The same parameter table is passed to every object.
		foreach(GameObject gameObjToMov in gameObjsToMov)
		{
			switch(animType)
			{
				case AnimationType.MoveTo:
					iTween.MoveTo(gameObjToMov,parameterTable);	
				break;
				
				case AnimationType.MoveBy:
					iTween.MoveBy(gameObjToMov,parameterTable);	
				break;
					
				case AnimationType.ScaleTo:
					// ScaleTo uses iTween's ScaleFrom, so the object grows or shrinks from the
					// given values back to its current scale.
					iTween.ScaleFrom(gameObjToMov,parameterTable);	
				break;
					
				case AnimationType.None:
				break;
			}	
		}
	}
	
	public void MoveObjectAnim(float time,float movX)
	{
		moveObjectToAnimate(time,movX);
	}
	/// <summary>
	/// Relative move of this object only: x comes from movX, while y and z still come from
	/// movVector.
	/// </summary>
	public void moveObjectToAnimate(float time,float movX)
	{
		Hashtable parameterTable = new Hashtable ();
		if(considerX == ConsiderX.Yes)
			parameterTable.Add("x",screenWidth * movX);
		if(considerY == ConsiderY.Yes)
			parameterTable.Add("y",screenHeight * movVector.y);
		if(considerZ == ConsiderZ.Yes)
			parameterTable.Add("z",screenHeight * movVector.z);
		
		parameterTable.Add("time",time);
		parameterTable.Add("delay",0);
		parameterTable.Add("oncomplete","OnAnimComplete");
		parameterTable.Add("oncompletetarget" , gameObject);
		parameterTable.Add("easetype",easeType);
		iTween.MoveBy(gameObject,parameterTable);
	
	}
	
	
	
	public void MoveBikeIn(float time,float movX)
	{
		moveBikeInCenter(time,movX);
		
	}
	/// <summary>
	/// Absolute move with a fixed easeOutCubic. No oncomplete is set, so this move never reaches
	/// OnAnimComplete.
	/// </summary>
	public void moveBikeInCenter(float time,float movX)
	{
		Hashtable parameterTable = new Hashtable ();
		if(considerX == ConsiderX.Yes)
			parameterTable.Add("x",screenWidth * movX);
		if(considerY == ConsiderY.Yes)
			parameterTable.Add("y",screenHeight * movVector.y);
		parameterTable.Add("time",time);
		parameterTable.Add("delay",0);
		parameterTable.Add("oncompletetarget" , gameObject);
		parameterTable.Add("easetype",iTween.EaseType.easeOutCubic);
		iTween.MoveTo(gameObject,parameterTable);
	
		
	}
	
	/// <summary>
	/// Moves by movVector.x, waits timeToMove minus 3 s, then wobbles three times: +0.3 and then
	/// -0.3 of the width, one second apart. It ends with a 3 s move of -0.4. wobbleCount is not
	/// reset, so a later run goes straight to the last move.
	/// </summary>
	IEnumerator ObjectMoveBackAnimation ()
	{
		MoveObjectAnim(timeToMove,movVector.x);
		yield return new WaitForSeconds(timeToMove - 3);
		
		while (wobbleCount < 3) 
		{
			wobbleCount++;
			yield return new WaitForSeconds(1f);
			MoveObjectAnim(totalTime - timeToMove,0.3f);
			yield return new WaitForSeconds(1f);
			MoveObjectAnim(totalTime - timeToMove,-0.3f);
		}
		if(wobbleCount >= 3)
		{
				MoveObjectAnim(3f,-0.4f);
		}
		
	}
	
		
	IEnumerator CheckIfObjectDead ()
	{
		yield return new WaitForSeconds(30f);
		isObjectDead = true;
	}
	
	public void OnAnimComplete()
	{
		// callBackCount is not reset, so the message is sent when the count first equals the
		// number of objects.
		if(movEndGameObj != null && movEndFunction != null && movEndFunction != "")
		{
			callBackCount ++;
			if(callBackCount == gameObjsToMov.Length)
			{
				movEndGameObj.SendMessage(movEndFunction);
			}
		}
		
	}
	
}
