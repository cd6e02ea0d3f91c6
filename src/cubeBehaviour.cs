/*
 * Drives one collectible cube. On start it takes a random color and counts itself in
 * globalVars.activeCubes. When the player touches it, it scores by color match and size, requests
 * a sound through soundBehaviour's static flags, may spawn more cubes and a potato, and then
 * destroys itself. placeRandomly spawns new objects at random integer points inside the main
 * camera's orthographic view.
 */
using UnityEngine;

public class cubeBehaviour : MonoBehaviour {

	public Transform cube1;
	public Transform potato;
	

	void Start () {
		randomColor();
		globalVars.activeCubes++;
	}

	
	/// <summary>
	/// cubeActive is never set to true, so every Player contact passes this check.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		
		if(hit.gameObject.tag == "Player" && globalVars.cubeActive == false) {
			// With fewer than four counted cubes, one extra cube is spawned, even after a wrong
			// hit. Cubes spawned here count themselves only when their own Start runs.
			if(globalVars.activeCubes < 4) {
				placeRandomly (1, 1, cube1);
			}
			
			int rand = Random.Range(0, 8);
			int size = Mathf.FloorToInt(gameObject.renderer.bounds.size.x);
			soundBehaviour.soundOn = true;
			
			if(renderer.material.color == globalVars.activeColor) {
				soundBehaviour.playSound = "correct";
				placeRandomly (rand, 1, cube1);
				// Smaller cubes are worth more: a cube 1 unit wide gives (5-1)*2 = 8 points, and
				// one 4 units wide gives 2.
				int worth = (5 - size)*2;
				globalVars.playerScore += worth;
				globalVars.correctCubes++;
			} else if(renderer.material.color != globalVars.activeColor) {
				soundBehaviour.playSound = "wrong";
				int worth = (5 - size)*2;
				globalVars.playerScore -= worth;
				globalVars.wrongCubes++;
			}
			
			randomPotato();
			
			globalVars.activeCubes--;
			Destroy(gameObject);
		}
	}
	
	void placeRandomly(int number, int sizeMod, Transform objectType) {
		int i = 0;
		
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float aspect = screenWidth/screenHeight;
		
		int minWidth = Mathf.FloorToInt(-Camera.main.orthographicSize * aspect);
		int maxWidth = Mathf.FloorToInt(Camera.main.orthographicSize * aspect);
		int minHeight = Mathf.FloorToInt(-Camera.main.orthographicSize+1);
		int maxHeight = Mathf.FloorToInt(Camera.main.orthographicSize-1);
		
		while(i < number) {
			int xPos = Random.Range(minWidth, maxWidth);
			int zPos = Random.Range(minHeight, maxHeight);
			
			int yPos = 0;
			
			Transform transItem = Instantiate(objectType, new Vector3(xPos, yPos, zPos), Quaternion.identity) as Transform;
			
			int randSize = Random.Range(1, 5)*sizeMod;
			transItem.transform.localScale = new Vector3(randSize, randSize, randSize);
			i++;
		}
	}
	
	void randomColor() {
		int rand = Random.Range(1,4);
		
		if(rand == 1) {
			renderer.material.color = Color.yellow;
		} else if(rand == 2) {
			renderer.material.color = Color.green;
		} else if(rand == 3) {
			renderer.material.color = new Color(0f, .5f, 1f, 1f);
		}
	}
	
	void randomPotato() {
		// Integer Random.Range excludes its maximum, so with potatoChance at 10 the roll is 1 to 9
		// and a potato appears about one time in nine.
		int rand = Random.Range(1, globalVars.potatoChance);
		if(rand == 1) {
			placeRandomly(1, 4, potato);
		}
		globalVars.potatoesSpawned++;
	}
	
}
