// Stand-in for the Unity engine's scripts: MonoBehaviour's messages, invokes and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		static readonly Dictionary<KeyValuePair<System.Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<System.Type, string>, MethodInfo>();

		/// <summary>
		/// Calls the script's method of that name, private ones too, if it has one.
		/// </summary>
		internal object Send(string methodName, params object[] args) {
			var key = new KeyValuePair<System.Type, string>(GetType(), methodName + args.Length);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			// DoNotWrapExceptions lets an exception from a script escape through Host.Step and
			// stop the frame, unlike Unity, which logs it and goes on with the other scripts.
			return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal void Enable() {
			if (!awake) {
				awake = true;
				Send("Awake");
			}
			if (enabled) Send("OnEnable");
		}

		public void Invoke(string methodName, float time) {
			Scheduler.timers.Add(new Scheduler.Timer { behaviour = this, name = methodName, due = Time.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Scheduler.timers.Add(new Scheduler.Timer { behaviour = this, name = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() {
			Scheduler.timers.RemoveAll(timer => timer.behaviour == this && timer.routine == null);
		}

		/// <summary>
		/// Runs the coroutine of that name up to its first yield.
		/// </summary>
		public void StartCoroutine(string methodName) {
			var timer = new Scheduler.Timer { behaviour = this, name = methodName, routine = (IEnumerator)Send(methodName) };
			Scheduler.timers.Add(timer);
			Scheduler.Advance(timer);
		}

		/// <summary>
		/// Stops every coroutine of that name on this script.
		/// </summary>
		public void StopCoroutine(string methodName) {
			Scheduler.StopCoroutines(this, methodName);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Invokes and coroutines waiting on game time.
	/// </summary>
	static class Scheduler {
		internal class Timer {
			internal MonoBehaviour behaviour;
			internal string name;
			internal float due, repeat;
			internal IEnumerator routine;
		}

		internal static readonly List<Timer> timers = new List<Timer>();

		internal static void Run() {
			foreach (Timer timer in timers.ToList()) {
				if (!timers.Contains(timer) || timer.due > Time.time) continue;
				if (timer.routine != null) {
					Advance(timer);
					continue;
				}
				if (timer.repeat > 0) timer.due += timer.repeat;
				else timers.Remove(timer);
				timer.behaviour.Send(timer.name);
			}
		}

		internal static void Advance(Timer timer) {
			if (!timer.routine.MoveNext()) {
				timers.Remove(timer);
				return;
			}
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			timer.due = Time.time + (wait == null ? 0 : wait.seconds);
		}

		internal static void StopCoroutines(MonoBehaviour behaviour, string name) {
			timers.RemoveAll(timer => timer.behaviour == behaviour && timer.routine != null && (name == null || timer.name == name));
		}

		internal static void Forget(MonoBehaviour behaviour) {
			timers.RemoveAll(timer => timer.behaviour == behaviour);
		}
	}
}
