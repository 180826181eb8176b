// Stand-in for the Unity engine (UnityEngine), not Unity's code: the scene's objects, their
// components and transforms, with the calls that the scripts make on them.
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		//the component gets no more calls
		public static void Destroy(Object obj) {
			// only components can be destroyed here, and at once; Unity also destroys GameObjects
			// and waits until the frame ends.
			Component component = (Component)obj;
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}
		//copies the object (name, layer, active state) and its components with their public fields
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.layer = source.layer;
			clone.activeSelf = source.activeSelf;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach(Component component in source.components) {
				Component copy = (Component)System.Activator.CreateInstance(component.GetType());
				// only public fields are copied, and references stay shared; Unity also copies
				// serialized private fields and points references to the clone.
				foreach(FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					field.SetValue(copy, field.GetValue(component));
				}
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.Wake();
			return clone;
		}
	}

	public class GameObject : Object {
		public string name;
		public int layer;
		public Transform transform = new Transform();
		public bool activeSelf { get; internal set; }

		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			Engine.Objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		//an active object by its name
		public static GameObject Find(string name) {
			return Engine.Objects.Find(o => o.activeSelf && o.name == name);
		}
		public T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T found) {
					return found;
				}
			}
			return null;
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Wake();
			return component;
		}
		public void SetActive(bool value) {
			activeSelf = value;
			Wake();
		}
		//Awake, once, for each component on an active object of a started scene
		internal void Wake() {
			if(!Engine.started || !activeSelf) {
				return;
			}
			foreach(Component component in components.ToArray()) {
				if(!component.awoken) {
					component.awoken = true;
					component.Send("Awake");
				}
			}
		}
	}

	public class Component : Object {
		private static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		internal bool awoken;
		internal bool started;
		internal bool destroyed;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		//calls the script's method of that name, private or not, where it has one
		internal void Send(string message, params object[] args) {
			MethodInfo method;
			if(!methods.TryGetValue((GetType(), message), out method)) {
				method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(GetType(), message)] = method;
			}
			if(method != null) {
				method.Invoke(this, args);
			}
		}
	}

	public class MonoBehaviour : Component {
	}

	//a body of mass 1, moved by the engine while it is not kinematic
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		public void AddForce(Vector3 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	//a box of the given size around the object's position
	public class Collider : Component {
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public bool isTrigger;
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }
		public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }

		//in the object's own space
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
		public void Rotate(Vector3 eulerAngles) {
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z, Space.Self);
		}
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
		//forward toward the point, up as near worldUp as it can be
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			N.Vector3 f = N.Vector3.Normalize((worldPosition - position).Numerics);
			N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(worldUp.Numerics, f));
			N.Vector3 u = N.Vector3.Cross(f, r);
			N.Matrix4x4 basis = new N.Matrix4x4(r.X, r.Y, r.Z, 0f, u.X, u.Y, u.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f);
			rotation = Quaternion.From(N.Quaternion.CreateFromRotationMatrix(basis));
		}
	}
}
