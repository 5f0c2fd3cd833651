using UnityEngine;

/// <summary>
/// The menu's background music.
/// </summary>
public class BGAudio : MonoBehaviour {
	
	public void PlayGameMusic()
	{
		audio.Play();
	}
}
