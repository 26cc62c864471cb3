/*
 * Turns each typed line into input that Host holds (axes, held buttons and a click), and a run
 * command steps Host.Frame the given number of times, then prints what the last frame drew.
 * Reading stops at end of input, or once a frame has set Host.quit.
 */
using System;
using UnityEngine;

// The host's part: registers the scenes, loads "MainMenu" and plays from typed commands
public static class Program {

	public static void Main () {
		Scenes.Register();
		Host.Load("MainMenu");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static void Command (string line) {
		string[] words = line.Trim().Split(' ');
		// The name joins the words between the command and the last word, so "axis Mouse X 0.5"
		// sets axis "Mouse X" to 0.5. With one word the count clamps to zero and Join gives an
		// empty name instead of throwing.
		string name = string.Join(" ", words, 1, Math.Max(0, words.Length - 2));
		switch (words[0]) {
		case "axis":
			Host.axes[name] = float.Parse(words[words.Length - 1]);
			break;
		case "hold":
			Host.held.Add(words[1]);
			break;
		case "release":
			Host.held.Remove(words[1]);
			break;
		case "click":
			Host.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "run":
			for (int i = int.Parse(words[1]); i > 0 && !Host.quit; i--) {
				Host.Frame();
			}
			Print();
			break;
		default:
			Console.WriteLine("commands: axis NAME VALUE, hold NAME, release NAME, click X Y, run N");
			break;
		}
	}

	static void Print () {
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (string text in Host.drawn) {
			Console.WriteLine(text);
		}
		foreach (GameObject o in Host.objects) {
			MonoBehaviour script = o.GetComponent<MonoBehaviour>();
			// An active object is listed if it has a renderer, or if its first script is not a
			// Node.
			if (!o.activeInHierarchy || ((script == null || script is Node) && o.renderer == null)) {
				continue;
			}
			string text = o.name + " " + Show(o.transform.position) + " rot " + Show(o.transform.rotation.eulerAngles);
			if (o.renderer != null && o.renderer.sharedMaterial != null) {
				text += " " + o.renderer.sharedMaterial.name;
			}
			if (o.GetComponent<Animation>() != null && o.GetComponent<Animation>().playing != null) {
				text += " " + o.GetComponent<Animation>().playing;
			}
			Console.WriteLine(text);
		}
	}

	static string Show (Vector3 v) {
		return "(" + v.x.ToString("F2") + ", " + v.y.ToString("F2") + ", " + v.z.ToString("F2") + ")";
	}
}
