/*
 * Steers the player sideways each physics step from the horizontal input axis on desktop, or from
 * the accelerometer's x reading elsewhere, tilting it about z and sliding it along world x.
 * Movement runs only while no level-complete screen is shown, the game is not paused and the first
 * tutorial has been played. Any input also closes the first tutorial panel if it is present.
 * Inside an x band of ±190 the slide follows the current tilt, between 190 and 192 it follows the
 * raw input while the tilt eases back to level, and beyond 192 the object is nudged back toward
 * the centre. audio1 is started whenever input arrives and it is not already playing.
 */
using UnityEngine;

public class Accelrometer : MonoBehaviour {
	
	/// <summary>
	/// Scales the target tilt: the target z angle in degrees is rotationSpeed times the negated
	/// input times Time.deltaTime, so 50 with full right input and a 0.02 s step aims at -1 degree.
	/// </summary>
	public float rotationSpeed = 50f;	
	/// <summary>
	/// Scales both slides; at 500 the tilt-driven slide moves 100 times the rotation's quaternion z
	/// component each step.
	/// </summary>
	public float speed = 500;

	public AudioSource audio1;
	public AudioSource audio2;
	
	#region MonoBehaviour
	void Start () {
		
	}

	void FixedUpdate () {
		// All three conditions must hold, otherwise the player neither moves nor tilts this step.
		if(!Constant.isLevelCompletedShown && !Constant.isGamePaused && PreferenceManager.getHasTutorialPlayed(1))
		{
			
			if (SystemInfo.deviceType == DeviceType.Desktop) 
			{
				float axisX = Input.GetAxis("Horizontal");
				
				if(axisX != 0)
				{
					float newAxisX = -(axisX);
					
					// Any nonzero input closes the first tutorial panel through its ScaleDownAnim;
					// the scene lookup repeats every step while input is held.
					if(GameObject.Find("TutorialPanelStep1")!=null)
					{
						GameObject.Find("TutorialPanelStep1").GetComponent<ScaleDownAnim>().onDonePressed();
					}
					
					// Inside this band the tilt follows the input and the tilt drives the slide.
					if((transform.position.x < 190) && (transform.position.x > -190))
					{
						// Moves halfway from the current z angle toward the target each step, so
						// with steady input the tilt settles at the target instead of snapping to
						// it.
						transform.rotation = Quaternion.Lerp(Quaternion.Euler(0f, 0f, transform.eulerAngles.z), Quaternion.Euler(0f, 0f, rotationSpeed * newAxisX * Time.deltaTime), 0.5f);
						
						if((transform.position.x < 192) && (transform.position.x > -192))
						{
							// transform.rotation.z is the quaternion component, roughly the sine
							// of half the tilt angle. Both sign branches give a move of -|z| for
							// left input and +|z| for right input, so the direction comes from the
							// input and the size from the tilt: a -1 degree tilt gives |z| ≈
							// 0.0087, about 0.87 units per step at speed 500, applied per physics
							// step rather than per second.
							if(axisX < 0)
							{
								float zRot = transform.rotation.z;
								
								if(zRot >= 0f)
								{
									transform.Translate(-transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
								}
								else
								{
									transform.Translate(transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
								}
							}
							
							if(axisX > 0)
							{
								float zRot = transform.rotation.z;
								
								if(zRot < 0f)
								{
									transform.Translate(-transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
								}
								else
								{
									transform.Translate(transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
								}
							}
						}
						else
						{
							if(transform.localPosition.x < 0)
							{
								transform.localPosition = new Vector3(transform.localPosition.x + 0.6f, transform.localPosition.y, transform.localPosition.z);
							}
							else
							{
								transform.localPosition = new Vector3(transform.localPosition.x - 0.6f, transform.localPosition.y, transform.localPosition.z);
							}
						}
						
						// Started only when silent, so holding input does not restart the clip
						// every step.
						if (!audio1.isPlaying) 
						{
							audio1.Play ();
						}
					}
					else
					{
						// Between 190 and 192 the tilt eases back toward level while the player
						// still slides.
						transform.rotation = Quaternion.Lerp(Quaternion.Euler(0f, 0f, transform.eulerAngles.z), Quaternion.Euler(0f, 0f, 0f), 0.5f);
						
						if((transform.position.x < 192) && (transform.position.x > (-192)))
						{
							// Here the slide uses the raw axis value instead of the tilt, so full
							// input (1) at speed 500 moves 100 units per second.
							if(axisX < 0)
							{
								// Both branches give the same signed move, so the direction
								// depends only on which side of zero axisX is.
								if(newAxisX >= 0f)
								{
									transform.Translate(-newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
								}
								else
								{
									transform.Translate(newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
								}
							}
							
							if(axisX > 0)
							{
								if(newAxisX < 0f)
								{
									transform.Translate(-newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
								}
								else
								{
									transform.Translate(newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
								}
							}
						}
						else
						{
							// Past ±192 the player is pushed 0.6 local units toward the centre
							// each step instead of sliding further out.
							if(transform.localPosition.x < 0)
							{
								transform.localPosition = new Vector3(transform.localPosition.x + 0.6f, transform.localPosition.y, transform.localPosition.z);
							}
							else
							{
								transform.localPosition = new Vector3(transform.localPosition.x - 0.6f, transform.localPosition.y, transform.localPosition.z);
							}
						}
						if (!audio1.isPlaying) 
						{
							audio1.Play ();
						}
					}
				}
				else
				{
					transform.rotation = Quaternion.Lerp(Quaternion.Euler(0f, 0f, transform.eulerAngles.z), Quaternion.Euler(0f, 0f, 0f), 0.5f);	//smoth fall when not moving
				}
				
			}
			else
			{
				// On other devices the same steering is driven by the device's tilt, with a dead
				// zone around zero.
				float axisX = Input.acceleration.x;
				
				// Readings between -0.09 and 0.09 count as no input and level the player at once.
				if((Input.acceleration.x >= 0.09f) || (Input.acceleration.x <= -0.09f))
				{
					if(axisX != 0)
					{
						float newAxisX = -(axisX);
						
						if(GameObject.Find("TutorialPanelStep1")!=null)
						{
							GameObject.Find("TutorialPanelStep1").GetComponent<ScaleDownAnim>().onDonePressed();
						}
						
						if((transform.position.x < 190) && (transform.position.x > -190))
						{
							// Same halfway easing as the desktop path, with the accelerometer
							// reading as the input.
							transform.rotation = Quaternion.Lerp(Quaternion.Euler(0f, 0f, transform.eulerAngles.z), Quaternion.Euler(0f, 0f, rotationSpeed * newAxisX * Time.deltaTime) , 0.5f);
							
							if((transform.position.x < 192) && (transform.position.x > -192))
							{
								if(axisX < 0)
								{
									float zRot = transform.rotation.z;
									
									if(zRot >= 0f)
									{
										transform.Translate(-transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
									}
									else
									{
										transform.Translate(transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
									}
								}
								if(axisX > 0)
								{
									float zRot = transform.rotation.z;
									
									if(zRot < 0f)
									{
										transform.Translate(-transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
									}
									else
									{
										transform.Translate(transform.rotation.z * speed * 0.2f, 0, 0, Space.World);
									}
								}
							}
							else
							{
								if(transform.localPosition.x < 0)
								{
									transform.localPosition = new Vector3(transform.localPosition.x + 0.6f, transform.localPosition.y, transform.localPosition.z);
								}
								else
								{
									transform.localPosition = new Vector3(transform.localPosition.x - 0.6f, transform.localPosition.y, transform.localPosition.z);
								}
							}
							
							if (!audio1.isPlaying) 
							{
								audio1.Play ();
							}
						}
						else
						{
							// Unlike the desktop path, an interpolation factor of 1 sets the tilt
							// straight to level here.
							transform.rotation = Quaternion.Lerp(Quaternion.Euler(0f, 0f, transform.eulerAngles.z), Quaternion.Euler(0f, 0f, 0f), 1f);
							
							if((transform.position.x < 192) && (transform.position.x > (-192)))
							{
								if(axisX < 0)
								{
									if(newAxisX >= 0f)
									{
										transform.Translate(-newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
									}
									else
									{
										transform.Translate(newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
									}
								}
								
								if(axisX > 0)
								{
									if(newAxisX < 0f)
									{
										transform.Translate(-newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
									}
									else
									{
										transform.Translate(newAxisX * speed * 0.2f * Time.deltaTime, 0, 0, Space.World);
									}
								}
							}
							else
							{
								if(transform.localPosition.x < 0)
								{
									transform.localPosition = new Vector3(transform.localPosition.x + 0.6f, transform.localPosition.y, transform.localPosition.z);
								}
								else
								{
									transform.localPosition = new Vector3(transform.localPosition.x - 0.6f, transform.localPosition.y, transform.localPosition.z);
								}
							}
						}
						if (!audio1.isPlaying) 
						{
							audio1.Play ();
						}
					}
				}
				else
				{
					// With factor 1 the tilt returns to level in a single step, where the desktop
					// path only halves it.
					transform.rotation = Quaternion.Lerp(Quaternion.Euler(0f, 0f, transform.eulerAngles.z), Quaternion.Euler(0f, 0f, 0f), 1f);	//smoth fall when not moving
				}
			}
		}
	}

	void Update () {

	}
	#endregion
}
