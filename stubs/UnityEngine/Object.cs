// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with just the members the game's scripts and the start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			// Only a GameObject is destroyed here, and at once; Unity also destroys a component
			// passed in, and delays any destruction until after the current Update loop.
			if(go == null || go.destroyed) {
				return;
			}
			foreach(Transform child in go.transform) {
				Destroy(child.gameObject);
			}
			go.destroyed = true;
			PlayerLoop.Refresh(go);
			foreach(Component c in go.components) {
				c.destroyed = true;
				if(c.awoken) {
					PlayerLoop.Send(c, "OnDestroy");
				}
			}
			go.transform.parent = null;
			PlayerLoop.objects.Remove(go);
		}

		public static void Destroy(Object obj, float t) {
			PlayerLoop.Schedule(obj, t, 0f, () => Destroy(obj));
		}

		/// <summary>
		/// Copies a GameObject with its tag and components. The copy comes out active, as an
		/// instance of a prefab does.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.active = false;
			copy.tag = source.tag;
			// Only this object's own components are copied, each shallowly; Unity's Instantiate
			// also copies the child objects.
			foreach(Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.awoken = clone.started = clone.onEnabled = false;
				copy.Attach(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any text can be set as a tag here, which the touch command relies on, while Unity throws
		/// for a tag the project does not define.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			PlayerLoop.Refresh(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			PlayerLoop.Refresh(this);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach(Component c in components) {
				if(c is T) {
					return c as T;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the method on every script of this object. A value given as text, as the start's
		/// typed commands give it, is converted to the parameter's type.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach(Component c in components.ToArray()) {
				MethodInfo method = PlayerLoop.Find(c.GetType(), methodName);
				if(method == null) {
					continue;
				}
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = null;
				if(parameters.Length == 1) {
					Type type = parameters[0].ParameterType;
					args = new object[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
				}
				received = true;
				PlayerLoop.Call(c, method, args);
			}
			if(!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool awoken, started, onEnabled;

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		private bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				PlayerLoop.Refresh(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			MethodInfo method = PlayerLoop.Find(GetType(), methodName);
			if(method == null) {
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			PlayerLoop.Schedule(this, time, repeatRate, () => PlayerLoop.Call(this, method, null));
		}
	}

	/// <summary>
	/// Holds the local position and rotation; the world ones are worked out through the parents.
	/// Scale is always one.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition.x, localPosition.y, localPosition.z); }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
				PlayerLoop.Refresh(gameObject);
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public Vector3 TransformPoint(float x, float y, float z) {
			return position + rotation * new Vector3(x, y, z);
		}

		public void LookAt(Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}

		public void Rotate(Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
