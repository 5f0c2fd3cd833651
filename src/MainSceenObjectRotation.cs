/*
 * Rocks the object back and forth about its local z axis between about -10 and +10 degrees,
 * starting from its scene angle.
 */
using UnityEngine;

public class MainSceenObjectRotation : MonoBehaviour 
{
	float rotation;
	float offset=5;
	public float intensity = 0.5f;
	void Start () 
	{
		
		// Maps the angle into -180..180, so 350 becomes -10 and the bounds compare correctly.
		rotation = transform.localRotation.eulerAngles.z;
		if(rotation > 180)
		{
			rotation -= 360;
		}
	}
	
	void Update () 
	{
		
		// With intensity 0.5 the swing runs at 2.5 degrees per second. Direction flips only after
		// a bound is crossed, so the angle can overshoot slightly.
		rotation =  rotation + offset * intensity * Time.deltaTime;
		if( rotation > 10)
		{
			offset = -5;
		}
		else if(rotation < -10)
		{
			offset = 5;
		}
		
		transform.localRotation = Quaternion.Euler(new Vector3(transform.localRotation.eulerAngles.x,
														   transform.localRotation.eulerAngles.y, 
														   rotation));
	}
}
