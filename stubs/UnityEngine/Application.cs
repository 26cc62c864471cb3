// Stands in for Unity: levels loaded by name, quitting, and PlayerPrefs kept in a text file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// Done at the end of the frame
		public static void LoadLevel (string name) {
			Host.loading = name;
		}

		public static void Quit () {
			Host.quit = true;
		}
	}

	// A key and its value a line, written at each set
	public static class PlayerPrefs {

		public static float GetFloat (string key) {
			float value;
			return Read().TryGetValue(key, out value) ? value : 0f;
		}

		public static void SetFloat (string key, float value) {
			Dictionary<string, float> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, float> p in prefs) {
				lines.Add(p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(Host.prefsPath, lines);
		}

		static Dictionary<string, float> Read () {
			Dictionary<string, float> prefs = new Dictionary<string, float>();
			if (File.Exists(Host.prefsPath)) {
				foreach (string line in File.ReadAllLines(Host.prefsPath)) {
					string[] p = line.Split('\t');
					prefs[p[0]] = float.Parse(p[1], CultureInfo.InvariantCulture);
				}
			}
			return prefs;
		}
	}
}
