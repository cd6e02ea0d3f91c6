/*
 * Moves the player by the input axes at 15 units per second along its local x and z axes, scaled
 * by frame time.
 */
using UnityEngine;

public class playerCube : MonoBehaviour {

	private float speed = 15f;
	
	void Update () {
		float translationX = Input.GetAxis("Horizontal") * speed;
		float translationZ = Input.GetAxis("Vertical") * speed;
		
		translationX *= Time.deltaTime;
		translationZ *= Time.deltaTime;
		
		transform.Translate(translationX, 0, translationZ);
	}
	
}
