/*
 * Shows the title screen with the game's instructions and waits for a key. Start resets
 * levelDifficulty to 1, because globalVars keeps it across scenes and the end screen raises it
 * after each win. Enter or space then loads the game scene, and escape quits the application.
 */
using UnityEngine;

public class StartUp : MonoBehaviour {
	
	public GUISkin skin2D;
	public GUISkin menuSkin;

	void OnGUI() {
		GUI.skin = skin2D;
		GUI.backgroundColor = Color.white;
		GUI.color = Color.white;
		GUI.skin.label.fontSize = 32;
		/// top ///
		GUI.Box (new Rect (0,0, Screen.width, GUI.skin.label.fontSize + 6), string.Empty);
		
		/// bottom ///
		GUI.Box (new Rect (0, Screen.height - 14, Screen.width , 14),string.Empty);
		
		GUI.Label (new Rect (Screen.width*.5f-250f, 2, 500f, GUI.skin.label.fontSize + 2) , "Cubecatcher v1.0");
		
		GUI.skin = menuSkin;
		GUI.skin.label.fontSize = 24;
		string instructions = "MOVEMENT\n" 
						+ " Move the red cube with WASD or use the arrow keys.\n"
						+ "\nSCORING\n" 
						+ "Pickup cubes of the currently active color (=topbar color) to score.\n"
						+ "Beware of differently colored cubes!\n"
						+ "The smaller the cubes, the higher their worth.\n"
						+ "\nPotatoes count 50 points!\n"
						+ "\n New cubes only spawn on correct hits, although potatoes may spawn on any hit.\n"
						+ "\nGOAL\n" 
						+ "Try to reach the target score within the time limit.";
		GUI.Label (new Rect (50, 100, (Screen.width-100), 500) , instructions);
	}

	void Start () {
		globalVars.levelDifficulty = 1;
	}

	void Update () {
		if(Input.GetKeyDown("return") || Input.GetKeyDown("space")) {
			// Reloading the game scene restarts globalVars, which reads the levelDifficulty of 1
			// set in Start.
			Application.LoadLevel("Game");
		}
		
		if(Input.GetKeyDown("escape")) {
			Application.Quit();
		}
	}
}
