/*
 * Plays game sounds requested through two static fields. A script sets playSound to a clip name
 * and soundOn to true, and the next Update plays the matching clip once. Requests made in one
 * frame collapse into one, and the last name set wins. An unknown name replays the previously
 * assigned clip.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class soundBehaviour : MonoBehaviour {
	
	public AudioClip correctClip;
	public AudioClip wrongClip;
	public AudioClip potatoClip;
	public AudioClip looseClip;
	public AudioClip winClip;
	 
	public static bool soundOn = false;
	public static string playSound = "correct";
	
	void Start () {
		
	}
	
	void Update () {
		StartAudio();
	}
	
	void StartAudio() {
		
		if(soundOn == true) {
			if(playSound == "correct") {
				audio.clip = correctClip;
			} else if(playSound == "wrong") {
				audio.clip = wrongClip;
			} else if(playSound == "potato") {
				audio.clip = potatoClip;
			} else if(playSound == "loose") {
				audio.clip = looseClip;
			} else if(playSound == "win") {
				audio.clip = winClip;
			}
			audio.Play();
			soundOn = false;
		}
	}
}
