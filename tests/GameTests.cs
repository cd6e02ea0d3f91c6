/*
 * Tests run against static state in Engine and globalVars, which carries over from one test to the
 * next. Each test therefore sets up what it needs through Open, which builds a scene and runs its
 * first frame. Sounds and scene changes are written to the console, so tests check them by
 * searching the captured output. Play with a number of seconds advances time in 0.02-second
 * frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scenes that Program builds on the engine stand-in's frame loop, one test for each
/// thing the game does. Where a test meets a random draw, it asserts what holds for every draw.
/// </summary>
public class GameTests {
	/// <summary>
	/// This collects the "sound: " and "scene: " lines so tests can search for them.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests() {
		// Console.SetOut affects the whole process, so each new test instance redirects it to its
		// own writer.
		Console.SetOut(output);
		// This registers the scene builders in the static Engine.scenes again, overwriting the
		// same three keys.
		Program.Scenes();
	}

	static void Open(string scene, int difficulty = 1) {
		// Engine.quit stays set after a test presses escape, and Play stops its loop while it is
		// true.
		Engine.quit = false;
		// This must be set before the scene's first frame runs Start.
		globalVars.levelDifficulty = difficulty;
		Engine.Load(scene);
		// One frame runs Start and OnGUI, so Engine.gui holds that frame's boxes and labels.
		Program.Play("");
	}

	static GameObject Find(string name) {
		// This throws when no object has that name. For "Cube" it finds the first cube in the
		// scene, since the prefab is not in Engine.objects.
		return Engine.objects.First(o => o.name == name);
	}

	static bool Shown(string text) {
		return Engine.gui.Any(g => g.Contains(text));
	}

	static GameObject PotatoOnPlayer() {
		// The potato prefab is not in the scene. The copy is placed on the player, so it overlaps
		// the player on the next frame.
		Transform potato = Find("Cube").GetComponent<cubeBehaviour>().potato;
		return ((Transform)UnityEngine.Object.Instantiate(potato, Find("Player").transform.position, Quaternion.identity)).gameObject;
	}

	/// <summary>Runs the level for that long and asserts that the active colour only changes at whole intervals.</summary>
	static List<double> Switches(float seconds, float interval) {
		// Start ran one frame before the current Engine.time, so t counts from that frame.
		double start = Engine.time - Time.deltaTime;
		List<double> times = new List<double>();
		for (int frame = 0; frame < seconds / Time.deltaTime; frame++) {
			Color before = globalVars.activeColor;
			double time = Engine.time - start;
			Program.Play("");
			if (globalVars.activeColor != before) {
				times.Add(time);
			}
		}
		// The tolerance allows for rounding in the 0.02 steps. For example, with interval 4, t =
		// 8.02 gives |8.02 − 8| = 0.02.
		Assert.All(times, t => Assert.InRange(Math.Abs(t - interval * Math.Round(t / interval)), 0, .05));
		return times;
	}

	[Fact]
	public void TitleShowsInstructionsReturnPlaysEscapeQuits() {
		Open("Start");
		Assert.True(Shown("Cubecatcher v1.0"));
		Assert.True(Shown("Pickup cubes of the currently active color"));
		Program.Play("return");
		Assert.Equal("Game", Engine.scene);
		Open("Start");
		Program.Play("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelsSetTargetTimeAndColourInterval() {
		Open("Start");
		Program.Play("return");
		Assert.Equal(50, globalVars.targetScore);
		// CeilToInt absorbs any frame already taken off the countdown, so 59.98 shows as 60.
		Assert.Equal(60, Mathf.CeilToInt(globalVars.countdown));
		Open("Game", 3);
		Assert.Equal(45, Mathf.CeilToInt(globalVars.countdown));
		Open("Game", 4);
		Assert.Equal(30, Mathf.CeilToInt(globalVars.countdown));
		// This runs 29 seconds, staying under the 30-second countdown.
		Switches(29, 4);
		Open("Game", 6);
		Assert.Equal(500, globalVars.targetScore);
		Assert.NotEmpty(Switches(58, 3));
	}

	[Fact]
	public void TopBarShowsTargetScoreAndSecondsRedFromFive() {
		Open("Game");
		string colour = globalVars.activeColor.ToString();
		Assert.Contains("Box " + colour + " ", Engine.gui);
		Assert.Contains("Label " + colour + " 50", Engine.gui);
		Assert.Contains("Label " + colour + " 0", Engine.gui);
		Assert.Contains("Label " + colour + " 60", Engine.gui);
		// 54 seconds is 2700 frames with no keys held, so the top bar shows 6. One more second
		// brings it to 5, drawn in red.
		Program.Play("54");
		Assert.Contains("Label " + globalVars.activeColor + " 6", Engine.gui);
		Program.Play("1");
		Assert.Contains("Label " + Color.red + " 5", Engine.gui);
	}

	[Fact]
	public void MovingKeysMoveThePlayerFifteenUnitsASecond() {
		Open("Game");
		Transform player = Find("Player").transform;
		// One second is 50 frames of 0.02, so at 15 units a second each key moves the player 15
		// units.
		foreach ((string key, float x, float z) in new[] { ("d", 15f, 0f), ("a", -15f, 0f), ("right", 15f, 0f), ("left", -15f, 0f),
				("w", 0f, 15f), ("s", 0f, -15f), ("up", 0f, 15f), ("down", 0f, -15f) }) {
			Vector3 from = player.position;
			Program.Play(key + " 1");
			Assert.Equal(from.x + x, player.position.x, 2);
			Assert.Equal(from.z + z, player.position.z, 2);
		}
	}

	[Fact]
	public void CatchingACubeScoresByColourAndSizeAndRefillsTheField() {
		Open("Game");
		Transform player = Find("Player").transform;
		foreach (bool active in new[] { false, true }) {
			GameObject cube = Find("Cube");
			// This picks a colour that differs from the active one for the wrong hit.
			cube.renderer.material.color = active ? globalVars.activeColor : globalVars.activeColor == Color.green ? Color.yellow : Color.green;
			// For a cube of scale 2, worth = (5 − 2) × 2 = 6. The cast truncates any fractional
			// scale.
			int score = globalVars.playerScore, worth = (5 - (int)cube.transform.localScale.x) * 2;
			// Cube and player are put together far from the other cubes, so only this pair
			// overlaps.
			cube.transform.position = player.position = new Vector3(50, 0, 50);
			Program.Play("");
			player.position = new Vector3(100, 0, 100);
			Program.Play("");
			Assert.Equal(score + (active ? worth : -worth), globalVars.playerScore);
			Assert.DoesNotContain(cube, Engine.objects);
			Assert.Contains("sound: " + (active ? "correct" : "wrong"), output.ToString());
			// Below four cubes one is added on any hit; only a correct hit adds 0 to 7 more.
			int cubes = Engine.objects.Count(o => o.name == "Cube");
			Assert.Equal(globalVars.activeCubes, cubes);
			Assert.InRange(cubes, 1, active ? 8 : 1);
		}
		Assert.Equal(1, globalVars.correctCubes);
		Assert.Equal(1, globalVars.wrongCubes);
	}

	[Fact]
	public void CatchingAPotatoAddsFifty() {
		Open("Game", 2);
		GameObject potato = PotatoOnPlayer();
		// The first frame meets the overlap. The destroy takes effect at that frame's end.
		Program.Play("");
		Program.Play("");
		Assert.Equal(50, globalVars.playerScore);
		Assert.Equal(1, globalVars.potatoCount);
		Assert.Contains("sound: potato", output.ToString());
		Assert.DoesNotContain(potato, Engine.objects);
	}

	[Fact]
	public void ActiveColourIsDrawnAgainEachInterval() {
		Open("Game");
		Assert.NotEmpty(Switches(55, 5));
	}

	[Fact]
	public void WinningShowsTheScoreAndReturnRaisesTheLevel() {
		Open("Start");
		Program.Play("return");
		// At level 1 the target is 50, and one potato is worth 50, so the win comes within the
		// next two frames.
		PotatoOnPlayer();
		Program.Play("");
		Program.Play("");
		Assert.Equal("End", Engine.scene);
		// For example, 59.9 seconds left gives ceil(2995) = 2995.
		Assert.Equal(Mathf.CeilToInt(50 * globalVars.countdown), globalVars.levelScore);
		Assert.True(Shown("CONGRATULATIONS, YOU WON!\n Your score: " + globalVars.levelScore));
		Assert.Contains("sound: win", output.ToString());
		Program.Play("return");
		Assert.Equal("Game", Engine.scene);
		Assert.Equal(100, globalVars.targetScore);
	}

	[Fact]
	public void LosingShowsTheLossAndReturnReplaysTheLevel() {
		Open("Game", 3);
		// 46 seconds outlasts the 45-second countdown of difficulty 3.
		Program.Play("46");
		Assert.Equal("End", Engine.scene);
		Assert.True(Shown("Oh, it looks like you lost."));
		Assert.Contains("sound: loose", output.ToString());
		Program.Play("return");
		Assert.Equal("Game", Engine.scene);
		// 125 is the same target as before, so the same level is replayed.
		Assert.Equal(125, globalVars.targetScore);
	}

	[Fact]
	public void EscapeFromGameOrEndReturnsToTheTitleAtLevelOne() {
		foreach (string scene in new[] { "Game", "End" }) {
			Open(scene, 3);
			Program.Play("escape");
			Assert.Equal("Start", Engine.scene);
			Assert.Equal(1, globalVars.levelDifficulty);
		}
	}
}
