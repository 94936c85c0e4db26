// Stand-in for the Unity engine: only the members that the game and its example start call.
// PlayerPrefs keeps its values in memory for the run, and print writes a line on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour {
		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		// A missing key, or one stored as another type, reads as the given default, as in Unity.
		static T Get<T>(string key, T missing) {
			return values.TryGetValue(key, out object value) && value is T stored ? stored : missing;
		}

		public static string GetString(string key) { return Get(key, ""); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		// Not Android unless the caller sets it.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Finished, Skipped, Failed }
}
