/*
 * Moves the object up at 50 units per second when the frame time exceeds 0.0156 s, and down
 * otherwise, logging the branch every frame.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
	public float speed = 6.0F;
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	private Vector3 moveDirection = Vector3.zero;

	void Update() 
	{
		if (Time.deltaTime > 0.0156) 
		{
			transform.Translate(Vector3.up * Time.deltaTime * 50);
			Debug.Log("<<<< IF" );
			Debug.Log(Time.deltaTime);
		}
		else
		{
			Debug.Log(">>> ELSE" );
			transform.Translate(Vector3.down * Time.deltaTime *50);
		}
	}
}
