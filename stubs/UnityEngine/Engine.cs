// Stand-in for the Unity engine's services: time, input, screen, camera, rendering, audio, GUI,
// the log, stored preferences and scene loading. Nothing is drawn or heard.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float time { get; internal set; }

		/// <summary>
		/// Every frame lasts 1/60 s of real time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		internal static Vector2? click;

		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The first active camera tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Pause() { isPlaying = false; }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public static class GUI {
		/// <summary>
		/// True on the frame a click lands in the button's rect.
		/// </summary>
		public static bool Button(Rect position, string text) {
			return Input.click.HasValue && position.Contains(Input.click.Value);
		}
	}

	public static class Debug {
		static StreamWriter log;

		/// <summary>
		/// Writes to Player.log in the working directory, as a built player does.
		/// </summary>
		public static void Log(object message) {
			if (log == null) log = new StreamWriter("Player.log") { AutoFlush = true };
			log.WriteLine(message);
		}
	}

	/// <summary>
	/// Integers kept by key in PlayerPrefs.txt in the working directory, so they survive a restart.
	/// An unset key reads 0.
	/// </summary>
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load() {
			if (!File.Exists(path)) return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key) {
			int value;
			Load().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application {
		/// <summary>
		/// Removes every object not kept with DontDestroyOnLoad at the end of this frame, and builds
		/// the named scene through the builder that the host registered.
		/// </summary>
		public static void LoadLevel(string name) {
			foreach (GameObject root in GameObject.all.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList()) Object.Destroy(root);
			Host.Scenes[name]();
		}
	}
}
