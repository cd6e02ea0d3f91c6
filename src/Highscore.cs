/*
 * An empty component: Start and Update do nothing, and it keeps no state.
 */
using UnityEngine;

public class Highscore : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
