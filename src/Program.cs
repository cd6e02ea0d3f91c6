// Builds in code what the engine's scene files would hold: the Start, Game and End scenes, the
// cube and potato prefabs, and blank placeholders for the skins and clips. Then plays typed input
// on the engine stand-in (stubs/UnityEngine.cs), a line at a time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Program {
	static GUISkin skin2D = new GUISkin { customStyles = new[] { new GUIStyle { name = "Label2" } } };
	static GUISkin menuSkin = new GUISkin();

	public static void Scenes() {
		Engine.scenes["Start"] = () => {
			StartUp title = new GameObject("Title").AddComponent<StartUp>();
			title.skin2D = skin2D;
			title.menuSkin = menuSkin;
		};
		Engine.scenes["Game"] = () => {
			new GameObject("Main Camera").AddComponent<Camera>().orthographicSize = 12;
			// First, so that globalVars.Start clears the counters before the cubes count themselves.
			GameObject game = new GameObject("Game");
			game.AddComponent<globalVars>();
			game.AddComponent<GUIScript>().skin2D = skin2D;
			soundBehaviour sound = game.AddComponent<soundBehaviour>();
			sound.correctClip = Clip("correct");
			sound.wrongClip = Clip("wrong");
			sound.potatoClip = Clip("potato");
			sound.looseClip = Clip("loose");
			sound.winClip = Clip("win");
			GameObject player = Body("Player", Color.red);
			player.tag = "Player";
			player.AddComponent<playerCube>();
			GameObject potato = Body("Potato", new Color(.8f, .6f, .3f, 1f));
			potato.AddComponent<potatoBehaviour>();
			cubeBehaviour cube = Body("Cube", Color.white).AddComponent<cubeBehaviour>();
			cube.cube1 = cube.transform;
			cube.potato = potato.transform;
			// The prefabs stay out of the scene.
			Engine.objects.Remove(potato);
			Engine.objects.Remove(cube.gameObject);
			UnityEngine.Object.Instantiate(cube.transform, new Vector3(6, 0, 6), Quaternion.identity);
		};
		Engine.scenes["End"] = () => {
			End end = new GameObject("End").AddComponent<End>();
			end.skin2D = skin2D;
			end.menuSkin = menuSkin;
			end.winClip = Clip("win");
			end.looseClip = Clip("loose");
		};
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static GameObject Body(string name, Color color) {
		GameObject body = new GameObject(name);
		body.AddComponent<Renderer>().material.color = color;
		body.AddComponent<Collider>();
		return body;
	}

	/// <summary>
	/// Key names, then optionally seconds: the keys go down on the first frame and are held that
	/// long (one frame without a number). A frame more draws a scene that the last frame loaded.
	/// </summary>
	public static void Play(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		if (words.Length > 0 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			words = words.Take(words.Length - 1).ToArray();
		}
		Engine.held.UnionWith(words);
		Engine.down.UnionWith(words);
		bool loaded = false;
		for (int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); frames > 0 && !Engine.quit; frames--) {
			loaded = Engine.Frame();
		}
		Engine.held.Clear();
		if (loaded && !Engine.quit) {
			Engine.Frame();
		}
	}

	/// <summary>Each box and label of the last frame, then each object that has a renderer.</summary>
	public static string Show() {
		return string.Join("\n", Engine.gui.Concat(Engine.objects.Where(o => o.renderer != null).Select(o => o.name + " "
			+ o.renderer.material.color + " scale " + o.transform.localScale + " at " + o.transform.position)));
	}

	public static void Main() {
		Scenes();
		Engine.Load("Start");
		string shown = null;
		for (string line = ""; line != null && !Engine.quit; line = Console.ReadLine()) {
			Play(line);
			string screen = Show();
			if (screen != shown) {
				Console.WriteLine((shown = screen) + "\n");
			}
		}
	}
}
