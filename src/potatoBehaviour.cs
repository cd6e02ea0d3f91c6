/*
 * Moves a potato in a straight, random direction on the x-z plane, at up to 5 units per second on
 * each axis, while it spins. When it touches the player, it adds 50 points, counts itself,
 * requests the potato sound and destroys itself.
 */
using UnityEngine;

public class potatoBehaviour : MonoBehaviour {
	
	private float y;
	private float x = 1f;
	private float z = 1f;
	
	void Start () {
		x = Random.Range(-5f, 5f);
		z = Random.Range(-5f, 5f);
	}

	
	void OnTriggerEnter(Collider hit) {
		
		if(hit.gameObject.tag == "Player") {
			soundBehaviour.soundOn = true;
			soundBehaviour.playSound = "potato";
			globalVars.playerScore += 50;
			globalVars.potatoCount++;
			Destroy(gameObject);
		}
	}
	
	
	void Update () {
		transform.Translate(new Vector3(x, y, z)*Time.deltaTime, Space.World);
		transform.Rotate(Vector3.up*Time.deltaTime*15f);
	}
}
