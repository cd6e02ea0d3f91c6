/*
 * Runs the end scene. It reads the win or loss flags that globalVars left in static fields, shows
 * the result text, plays one matching clip and waits for a key. Start picks the clip from the
 * flags, and each Update calls StartAudio, which plays that clip once and then clears soundOn.
 * Enter or space reloads the game scene, raising levelDifficulty first after a win, so globalVars
 * starts again at the higher level. Escape returns to the title scene.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class End : MonoBehaviour 
{	
	public GUISkin skin2D;
	public GUISkin menuSkin;
	
	public AudioClip looseClip;
	public AudioClip winClip;
	
	private bool soundOn = false;
	private string playSound = "correct";
	

	void OnGUI() {
		GUI.skin = skin2D;
		GUI.backgroundColor = Color.white;
		GUI.color = Color.white;
		GUI.skin.label.fontSize = 32;
		/// top ///
		GUI.Box (new Rect (0,0, Screen.width, GUI.skin.label.fontSize + 6), string.Empty);
		
		/// bottom ///
		GUI.Box (new Rect (0, Screen.height - 14, Screen.width , 14),string.Empty);
		
		GUI.Label (new Rect (Screen.width*.5f - 250f, 2, 500f, GUI.skin.label.fontSize + 2) , "Cubecatcher Endscreen");
		
		GUI.skin = menuSkin;
		GUI.skin.label.fontSize = 24;
		// If neither flag is set, the text stays empty and no clip plays.
		string endtext = string.Empty;
		
		if(globalVars.levelWon) {
			endtext = "CONGRATULATIONS, YOU WON!\n" 
					  + " Your score: " + globalVars.levelScore + "\n" 
					  + "\n You collected " + globalVars.correctCubes + " cubes correctly "
					  + "\n" + globalVars.wrongCubes + " cubes incorrectly "
					  + "\nand " + globalVars.potatoCount + " potatoes\n" 
					  + " in " + globalVars.playTime + " seconds.\n\n"
					  + "\nPress Enter to Continue on a more difficult level."
					  + "\n\nPress Escape to return to the main menu.";
		} else if(globalVars.levelLost) {
			// On a loss the countdown has expired; playTime holds the seconds played.
			endtext = "Oh, it looks like you lost.\n"
					  + " Hopefully this was just bad luck. Try again. Your score: "
					  + globalVars.levelScore + "\n" 
					  + "\n You collected " + globalVars.correctCubes + " cubes correctly "
					  + "\n" + globalVars.wrongCubes + " cubes incorrectly "
					  + "\nand " + globalVars.potatoCount + " potatoes " 
					  + "\n\n in " + globalVars.playTime + " seconds.\n\n"
					  + "\nPress Enter to retry."
					  + "\n\nPress Escape to return to the main menu.";
		}
		GUI.Label (new Rect (50, 100, (Screen.width-100), 500) , endtext);
	}

	void Start () {
		if(globalVars.levelWon) {
			soundOn = true;
			playSound = "win";
		} else if(globalVars.levelLost) {
			soundOn = true;
			playSound = "loose";
		}
	}
	
	void Update () {
		if(Input.GetKeyDown("return") || Input.GetKeyDown("space")) {
			if(globalVars.levelWon) {
				// Only a win raises the level, so a retry after a loss reloads the same
				// difficulty.
				globalVars.levelDifficulty++;
			}
			Application.LoadLevel("Game");
		}
		
		if(Input.GetKeyDown("escape")) {
			Application.LoadLevel("Start");
		}
		
		StartAudio();
	}
	
	void StartAudio() {
		if(soundOn == true) {
			if(playSound == "loose") {
				audio.clip = looseClip;
			} else if(playSound == "win") {
				audio.clip = winClip;
			}
			audio.Play();
			// Clearing the flag makes the clip start once rather than restart every frame.
			soundOn = false;
		}
	}
}
