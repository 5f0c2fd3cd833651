/*
 * Plays clips from the inspector-assigned pianoSounds array by fixed index: a two-clip sequence
 * one second apart, a failure clip, and a high-score clip delayed by two seconds.
 */
using UnityEngine;
using System.Collections;

public class GamePlaySoundManager : MonoBehaviour {

	public AudioSource[] pianoSounds;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playSound(){
		StartCoroutine(playSounds());
	}

	IEnumerator playSounds(){
		pianoSounds[0].Play();
		yield return new WaitForSeconds(1);
		pianoSounds[1].Play();
		yield return new WaitForSeconds(.3f);
	}

	public void playSoundOnFailour(){
		pianoSounds[13].Play();
	}
	public void playSoundOnHighScore(){
		// Invoke finds the method by its string name, so renaming playSoundOnHighScoreAfterDelay
		// stops the clip without an error.
		Invoke("playSoundOnHighScoreAfterDelay",2);
	}

	public void playSoundOnHighScoreAfterDelay(){
		pianoSounds[12].Play();
	}

}
