// Stand-in for the Unity engine's physics: sphere colliders that report when they begin to touch.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Unlike Unity, which reports a collision only when a Rigidbody is involved and scales the
	/// radius by the transform, this stub reports any two overlapping active sphere colliders,
	/// using the unscaled radii.
	/// </summary>
	public class SphereCollider : Component {
		public float radius = 0.5f;
	}

	public struct ContactPoint {
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	static class Physics {
		static HashSet<KeyValuePair<SphereCollider, SphereCollider>> touching = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();

		/// <summary>
		/// Two active colliders that begin to overlap this frame each get OnCollisionEnter once.
		/// </summary>
		internal static void Simulate() {
			List<SphereCollider> colliders = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();
			var entered = new List<KeyValuePair<SphereCollider, SphereCollider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					var pair = new KeyValuePair<SphereCollider, SphereCollider>(colliders[i], colliders[j]);
					if ((colliders[i].transform.position - colliders[j].transform.position).magnitude >= colliders[i].radius + colliders[j].radius) continue;
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			}
			touching = now;
			foreach (var pair in entered) {
				Hit(pair.Key, pair.Value);
				Hit(pair.Value, pair.Key);
			}
		}

		internal static void Clear() { touching.Clear(); }

		static void Hit(SphereCollider self, SphereCollider other) {
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			var contact = new ContactPoint { point = other.transform.position + normal * other.radius, normal = normal };
			var collision = new Collision { gameObject = other.gameObject, contacts = new[] { contact } };
			foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send("OnCollisionEnter", collision);
		}
	}
}
