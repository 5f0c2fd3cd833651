/*
 * Breaks the glass on the first bullet hit. The particles move to the contact point and the sound
 * plays; 0.3 s later the glass hides and particles emit; 1.7 s after that the emitter stops and
 * the particles hide.
 */
using UnityEngine;

public class MirrorScript : MonoBehaviour 
{
		private bool isSoundPlayed =false;
		public GameObject particles;
		public GameObject Glass;
		
		void Start () 
		{
		}
		
		
		public void playAnimation ()
		{
		}
		
		void Update () 
		{
			
		}
		
		
		public void OnCollisionEnter2D(Collision2D collision) 
		{
			if(collision.gameObject.tag.Equals("Bullet") && !isSoundPlayed)
			{		
						// The flag keeps later bullets from retriggering the sequence.
						isSoundPlayed = true;
						// Contact x and y come from the first contact point; z comes from the
						// bullet's local position.
						particles.transform.position =new Vector3(collision.contacts[0].point.x,collision.contacts[0].point.y,collision.transform.localPosition.z);
			
						audio.Play();
						Invoke("disableGO",0.3f);
			}
		}
		
		void disableGO()
		{
				particles.gameObject.SetActive(true);
				particles.particleEmitter.Emit();
				Glass.SetActive(false);
				
				Invoke("disableGlass",1.7f);
		}
		
		void disableGlass()
		{
			particles.particleEmitter.emit = false;
			particles.gameObject.SetActive(false);
			
		}
}
