// Stand-in for the Unity engine's objects: Object, GameObject, Component and Transform.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal static readonly List<KeyValuePair<Object, float>> pending = new List<KeyValuePair<Object, float>>();

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			if (b is null) return a is null || a.destroyed;
			if (a is null) return b.destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Copy(original, source, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Copy(original, original as GameObject ?? ((Component)original).gameObject, position, rotation);
		}

		/// <summary>
		/// Copies the whole object with its children and components; fields that referred inside
		/// the original refer to the copy's own parts. The copy is active.
		/// </summary>
		static Object Copy(Object original, GameObject source, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(null, copies);
			foreach (Object part in copies.Values) {
				// Only fields that hold an Object directly are redirected to the copy. Arrays and
				// lists are shared with the original through MemberwiseClone, whereas Unity gives
				// each copy its own.
				for (System.Type type = part.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = field.GetValue(part) as Object;
						if (!(value is null) && copies.ContainsKey(value)) field.SetValue(part, copies[value]);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is activated even when the original is inactive, unlike Unity, where a copy
			// keeps the original's active state.
			copy.SetActive(true);
			return copies[original];
		}

		internal Object Clone() {
			Object clone = (Object)MemberwiseClone();
			clone.name = name + "(Clone)";
			return clone;
		}

		/// <summary>
		/// Removes the object at the end of this frame, or after t seconds of game time.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			pending.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DestroyObject(Object obj, float t = 0) { Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target) {
			GameObject root = target as GameObject ?? ((Component)target).gameObject;
			root.keptOnLoad = true;
		}

		internal static void DestroyDue() {
			foreach (var due in pending.ToList()) {
				if (due.Value <= Time.time) {
					pending.Remove(due);
					// Only GameObjects are removed. A Component passed to Destroy is dropped from
					// the list with no effect, unlike Unity, which removes the component.
					GameObject gameObject = due.Key as GameObject;
					if (gameObject != null) gameObject.DestroyTree();
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool activeSelfValue = true;

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		internal bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActive(bool value) {
			if (value == activeSelfValue) return;
			activeSelfValue = value;
			foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>()) {
				// Deactivating sends no OnDisable here, unlike Unity, which sends it to each
				// active script.
				if (!value) Scheduler.StopCoroutines(behaviour, null);
				else if (behaviour.gameObject.activeInHierarchy) behaviour.Enable();
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy) behaviour.Enable();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() {
			return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// Calls the method of that name on every script of this object.
		/// </summary>
		public void SendMessage(string methodName) {
			// A method that no script has is skipped silently, unlike Unity's default SendMessage,
			// which logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(methodName);
		}

		/// <summary>
		/// Finds an active object by name, or by a "parent/child" path.
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			foreach (GameObject found in all.Where(o => o.activeInHierarchy && o.name == path[path.Length - 1])) {
				Transform parent = found.transform.parent;
				int i = path.Length - 2;
				while (i >= 0 && parent != null && parent.name == path[i]) { parent = parent.parent; i--; }
				if (i < 0) return found;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = (GameObject)Clone();
			copies[this] = copy;
			copy.activeSelfValue = parent != null && activeSelfValue;
			copy.keptOnLoad = false;
			copy.components = new List<Component>();
			foreach (Component component in components) {
				Component part = (Component)component.Clone();
				part.gameObject = copy;
				copies[component] = part;
				copy.components.Add(part);
				if (part is MonoBehaviour) ((MonoBehaviour)part).awake = ((MonoBehaviour)part).started = false;
			}
			copy.transform = (Transform)copies[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parentValue = parent;
			if (parent != null) parent.children.Add(copy.transform);
			all.Add(copy);
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, copies);
			return copy;
		}

		internal void DestroyTree() {
			if (destroyed) return;
			foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>()) {
				behaviour.Send("OnDestroy");
				Scheduler.Forget(behaviour);
			}
			destroyed = true;
			foreach (Component component in components) component.destroyed = true;
			transform.parent = null;
			all.Remove(this);
		}
	}

	/// <summary>
	/// Position and rotation relative to the parent; the world values are made from the parent's.
	/// </summary>
	public class Transform : Component {
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentValue; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition; }
			set { localPosition = parentValue == null ? value : parentValue.rotation.Inverse() * (value - parentValue.position); }
		}

		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value.Normalized() : parentValue.rotation.Inverse() * value.Normalized(); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		/// <summary>
		/// Turns the forward axis toward the target, keeping the world up.
		/// </summary>
		public void LookAt(Transform target) {
			Vector3 direction = (target.position - position).normalized;
			float yaw = (float)(System.Math.Atan2(direction.x, direction.z) * 180 / System.Math.PI);
			float pitch = (float)(System.Math.Asin(-direction.y) * 180 / System.Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}
}
