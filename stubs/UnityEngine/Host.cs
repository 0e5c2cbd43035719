// The host's controls of the engine stand-in, outside the engine's API: stepping frames, input,
// scenes and clearing the world.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		/// <summary>
		/// Scene builders by name, for Application.LoadLevel.
		/// </summary>
		public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();

		/// <summary>
		/// Runs frames: physics, Start and Update, invokes and coroutines, OnGUI, then removals.
		/// </summary>
		public static void Step(int frames = 1) {
			for (int frame = 0; frame < frames; frame++) {
				Time.time += Time.deltaTime;
				Physics.Simulate();
				List<MonoBehaviour> behaviours = GameObject.all.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour behaviour in behaviours) {
					if (Running(behaviour) && !behaviour.started) {
						behaviour.started = true;
						behaviour.Send("Start");
					}
					if (Running(behaviour)) behaviour.Send("Update");
				}
				Scheduler.Run();
				foreach (MonoBehaviour behaviour in behaviours.Where(Running)) behaviour.Send("OnGUI");
				Object.DestroyDue();
				Input.heldBefore = new HashSet<KeyCode>(Input.held);
				Input.click = null;
				CFInput.pressed = null;
			}
		}

		static bool Running(MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		public static void Hold(KeyCode key) { Input.held.Add(key); }

		public static void Release(KeyCode key) { Input.held.Remove(key); }

		/// <summary>
		/// Sets the joystick; 0, 0 is untouched.
		/// </summary>
		public static void Stick(float x, float y) { CFInput.stick = new Vector2(x, y); }

		/// <summary>
		/// Presses a joystick button for the next frame.
		/// </summary>
		public static void Press(string button) { CFInput.pressed = button; }

		/// <summary>
		/// A click in GUI coordinates for the next frame.
		/// </summary>
		public static void Click(float x, float y) { Input.click = new Vector2(x, y); }

		/// <summary>
		/// Removes every object and all that waits, and starts time and input anew.
		/// </summary>
		public static void Clear() {
			foreach (GameObject o in GameObject.all.ToList()) o.DestroyTree();
			Object.pending.Clear();
			Scheduler.timers.Clear();
			Physics.Clear();
			Input.held.Clear();
			Input.touches = new Touch[0];
			Stick(0, 0);
			Time.time = 0;
			Time.timeScale = 1;
			Random.generator = new System.Random(0);
		}
	}
}
