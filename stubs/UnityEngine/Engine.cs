// Stand-in for the Unity engine (UnityEngine), not Unity's code: the host's part, called by the
// start and the tests and by nothing in src/. A scene is built, started, then stepped frame by frame.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool Quitted { get; internal set; }

		internal static bool started;
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		//an empty scene, not started
		public static void Reset() {
			Objects.Clear();
			touching.Clear();
			started = false;
			Quitted = false;
			Input.Release();
		}
		//Awake for the active objects, in the order they were made, then Start before the first frame
		public static void Start() {
			started = true;
			foreach(GameObject o in Objects.ToArray()) {
				o.Wake();
			}
			Call("Start");
		}
		public static void Step(int frames) {
			for(int i = 0; i < frames && !Quitted; i++) {
				Call("Start");
				Call("FixedUpdate");
				Move();
				Touch();
				Call("Update");
				Input.down.Clear();
			}
		}
		//the message to each awake component of the active objects: Start once, others after it
		private static void Call(string message) {
			foreach(GameObject o in Objects.ToArray()) {
				foreach(Component c in o.components.ToArray()) {
					if(!o.activeSelf || c.destroyed || !c.awoken || (message == "Start") == c.started) {
						continue;
					}
					c.started = true;
					c.Send(message);
				}
			}
		}
		private static void Move() {
			foreach(GameObject o in Objects) {
				Rigidbody body = o.rigidbody;
				if(o.activeSelf && body != null && !body.isKinematic) {
					// no gravity is added, unlike a Unity Rigidbody, which uses gravity by
					// default.
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
				}
			}
		}
		//OnTriggerEnter to both objects when a collider first overlaps a trigger
		private static void Touch() {
			List<Collider> colliders = new List<Collider>();
			foreach(GameObject o in Objects) {
				Collider collider = o.GetComponent<Collider>();
				if(o.activeSelf && collider != null) {
					colliders.Add(collider);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++) {
				for(int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// unlike Unity, neither object needs a Rigidbody for the trigger message.
					if((a.isTrigger || b.isTrigger) && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b))) {
						Tell(a.gameObject, b);
						Tell(b.gameObject, a);
					}
				}
			}
			touching = now;
		}
		private static bool Overlap(Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position;
			Vector3 s = (a.size + b.size) * 0.5f;
			return System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
		}
		private static void Tell(GameObject o, Collider other) {
			foreach(Component c in o.components.ToArray()) {
				c.Send("OnTriggerEnter", other);
			}
		}
	}
}
