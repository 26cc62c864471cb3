/*
 * Base for the test classes. xUnit makes a new instance for each test, so the constructor gives
 * PlayerPrefs a fresh temporary file, clears the held axes, keys and quit flag, and registers the
 * scenes. The helpers load a scene, step one frame and type commands, then find objects and drawn
 * text. Tests run one at a time because they share Host's static state.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes with the example's typed commands
public class Game {

	public Game () {
		Host.prefsPath = Path.GetTempFileName();
		Host.axes.Clear();
		Host.held.Clear();
		Host.quit = false;
		Scenes.Register();
	}

	public static void Play (string scene, params string[] commands) {
		Host.Load(scene);
		// Runs one frame after loading, before any of the commands is typed.
		Host.Frame();
		Type(commands);
	}

	public static void Type (params string[] commands) {
		foreach (string command in commands) {
			Program.Command(command);
		}
	}

	public static GameObject Find (string name) {
		return Host.objects.Find(o => o.name == name);
	}

	public static Transform Player { get { return Find("Player").transform; } }

	public static bool Drawn (string text) {
		// Matches by prefix, so a test can check a label without its changing tail.
		return Host.drawn.Exists(d => d.StartsWith(text));
	}
}
