/*
 * Holds the game's shared state in static fields and runs the game scene's timing. Start clears
 * the counters, applies the current levelDifficulty, sets yellow as the first active color, starts
 * the countdown and invokes randomColor repeatedly to switch the active color. Each frame, Update
 * checks for a loss or a win, writes playTime and levelScore for the end screen and loads that
 * scene, and only then advances the countdown. resetAll leaves levelDifficulty alone, so it
 * survives scene reloads.
 */
using UnityEngine;
using System.Collections;

public class globalVars : MonoBehaviour {
	
	public static int playerScore;
	public static int targetScore = 50;
	public static int levelDifficulty = 1;
	public static bool levelWon = false;
	public static bool levelLost = false;
	public static int levelScore = 0;
	public static int totalScore = 0;
	public static Color activeColor;
	public static bool cubeActive = false;
	public static int activeCubes = 0;
	public static int correctCubes = 0;
	public static int wrongCubes = 0;
	public static int correctInRow = 0;
	public static int potatoCount = 0;
	public static int potatoesSpawned = 0;
	public static float countdown;
	public static int potatoChance = 10;
	private bool countdownRun = false;
	public static float playTime = 0;
	
	private int countDownTime = 60;
	private float colSwitchTime = 5f;
	
	void Start () {
		resetAll();
		setLevelDifficulty();
		playerScore = 0;
		activeColor = Color.yellow;
		// This is scheduled after setLevelDifficulty, so levels 4 and up get their shorter switch
		// interval.
		InvokeRepeating("randomColor", colSwitchTime, colSwitchTime);
		StartCountdown(countDownTime);
	}

	void Update () {
		
		if(countdown <= 0.0f) {
			levelLost = true;
			playTime = countDownTime - countdown;
			Application.LoadLevel("End");
		}
		
		if(playerScore >= targetScore) {
			// The score is multiplied by the seconds left: for example, 52 points with 20.3
			// seconds remaining gives ceil(1055.6) = 1056.
			levelScore = Mathf.CeilToInt(playerScore * countdown);
			playTime = countDownTime - countdown;
			countdownRun = false;
			levelWon = true;
			Application.LoadLevel("End");
		}
		
		if(Input.GetKeyDown("escape")) {
			Application.LoadLevel("Start");
		}
		
		// The countdown drops only after the checks, so reaching zero is detected on the next
		// frame.
		Countdown();
	}
	
	/// <summary>
	/// Not started anywhere.
	/// </summary>
	IEnumerator cubeCollectTimer(float t) {
		if(cubeActive == true) {
			print("pickup disabled");
			yield return new WaitForSeconds(t);
			cubeActive = false;
		}
	}
	
	void randomColor() {
		int rand = Random.Range(1,4);
		
		if(rand == 1) {
			activeColor = Color.yellow;
		} else if(rand == 2) {
			activeColor = Color.green;
		} else if(rand == 3) {
			activeColor = new Color(0f, .5f, 1f, 1f);
		}
	}
	
	void StartCountdown(float time) {
		countdownRun = true;
		countdown = time;
	}
	
	void Countdown() {
		if(countdownRun == true) {
			countdown -= Time.deltaTime;
			if(countdown <= 0.0f) {
				countdownRun = false;
			}
		}
	}

	void setLevelDifficulty() {
		if(levelDifficulty == 1) {
			countDownTime = 60;
			targetScore = 50;
		} else if(levelDifficulty == 2) {
			countDownTime = 60;
			targetScore = 100;
		} else if(levelDifficulty == 3) {
			countDownTime = 45;
			targetScore = 125;
		} else if(levelDifficulty == 4) {
			countDownTime = 30;
			targetScore = 150;
			colSwitchTime = 4f;
		} else if(levelDifficulty == 5) {
			countDownTime = 30;
			targetScore = 200;
			colSwitchTime = 4f;
		} else {
			countDownTime = 60;
			targetScore = 500;
			colSwitchTime = 3f;
		}
		
	}

	void resetAll() {
        playerScore = 0;
        targetScore = 50;
        levelScore = 0;
        totalScore = 0;
        cubeActive = false;
        activeCubes = 0;
        countdownRun = false;
        countDownTime = 60;
		potatoCount = 0;
		potatoesSpawned = 0;
		correctCubes = 0;
		wrongCubes = 0;
		correctInRow = 0;
		potatoChance = 10;
        levelWon = false;
        levelLost = false;
		playTime = 0;
		colSwitchTime = 5f;
	}
}
