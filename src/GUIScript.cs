/*
 * Draws the in-game top bar on each GUI pass and tints it with globalVars.activeColor, so the
 * bar's color shows which cubes score. It also prints the target, the current score and the
 * remaining seconds from the shared static fields.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {
	
	public GUISkin skin2D;

	void OnGUI () {
		GUI.skin = skin2D;
		GUI.backgroundColor = globalVars.activeColor;
		GUI.color = globalVars.activeColor;
		GUI.skin.label.fontSize = 32;
		
		/// top ///
		GUI.Box (new Rect (0,0, Screen.width, GUI.skin.label.fontSize + 6), string.Empty);
		
		/// bottom ///
		GUI.Box (new Rect (0, Screen.height - 14, Screen.width , 14),string.Empty);
		
		/// Style1 ///
		GUI.Label (new Rect (Screen.width*.5f-250f, 2, 100f, GUI.skin.label.fontSize + 2) , globalVars.targetScore.ToString());
		GUI.Label (new Rect (Screen.width*.5f-50f, 2, 100f, GUI.skin.label.fontSize + 2) , globalVars.playerScore.ToString());
		// Seconds are rounded up, so 4.2 seconds left shows as 5 and has already turned red. The
		// red tint covers only the countdown label, because black is set next.
		string output = Mathf.CeilToInt(globalVars.countdown).ToString();
		
		if(Mathf.CeilToInt(globalVars.countdown) <= 5) {
			GUI.color = Color.red;
		}
		GUI.Label (new Rect (Screen.width*.5f+75f, 2, 100f, GUI.skin.label.fontSize + 2) , output);
		
		/// Style2-black ///
		GUI.color = Color.black;
		GUI.Label (new Rect (Screen.width*.5f-352f, 6f, 100f , GUI.skin.label.fontSize + 2) , "Target", GUI.skin.GetStyle("Label2"));
		GUI.Label (new Rect (Screen.width*.5f-152f, 6f, 100f , GUI.skin.label.fontSize + 2) , "Score", GUI.skin.GetStyle("Label2"));
	}
	
	void FixedUpdate () {
		
	}
}
