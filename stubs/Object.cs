// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform), written from the game's calls so that its scripts run here. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.Clone(map, null);
			// References to the original's own parts point at the clone's, as the engine does.
			foreach (Object copy in map.Values.OfType<Component>())
				for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(copy) as Object;
						if ((object)value != null && map.ContainsKey(value))
							f.SetValue(copy, map[value]);
					}
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return map[original];
		}

		public static void Destroy(Object obj)
		{
			// This stub marks the object destroyed and removes it at once, so it compares equal to
			// null immediately. Unity delays the actual destruction until after the current Update
			// loop.
			if (obj)
				obj.Remove();
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add(new Engine.Timer { target = obj, due = Time.time + t });
		}

		internal virtual void Remove()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool selfActive = true;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			foreach (Type t in components)
				AddComponent(t);
			Engine.objects.Add(this);
		}

		internal GameObject Clone(Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, selfActive = selfActive };
			map[this] = copy;
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component k = c.Copy(copy);
				copy.components.Add(k);
				map[c] = k;
			}
			copy.transform.parent = parent;
			foreach (Transform child in transform.Live())
				child.gameObject.Clone(map, copy.transform);
			return copy;
		}

		internal override void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.Live())
				child.gameObject.Remove();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public void SetActive(bool value) { selfActive = value; }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return selfActive; } set { selfActive = value; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public void SendMessage(string method) { Engine.Send(this, method, new object[0], true); }
		public void SendMessage(string method, object value) { Engine.Send(this, method, new[] { value }, true); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal virtual Component Copy(GameObject owner)
		{
			var k = (Component)MemberwiseClone();
			k.gameObject = owner;
			return k;
		}

		internal override void Remove()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy(GameObject owner)
		{
			var k = (MonoBehaviour)base.Copy(owner);
			k.started = false;
			return k;
		}

		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }

		public void InvokeRepeating(string method, float time, float rate)
		{
			Engine.invokes.Add(new Engine.Timer { owner = this, method = method, due = Time.time + time, rate = rate });
		}

		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(t => t.owner == this && t.method == method); }

		/// <summary>
		/// This stub returns nothing. Unity returns a Coroutine handle that can later be passed to
		/// StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Timer { owner = this, steps = routine }); }

		/// <summary>
		/// This stub writes the message straight to the console. Unity's print passes the message
		/// to Debug.Log and the engine's log.
		/// </summary>
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		internal override Component Copy(GameObject owner)
		{
			var k = (Transform)base.Copy(owner);
			k.parentTransform = null;
			k.children = new List<Transform>();
			return k;
		}

		internal List<Transform> Live() { return children.Where(c => !c.destroyed).ToList(); }

		// A child's position and rotation compose with its parent's; setting them sets the local ones.
		public Vector3 position
		{
			// Only the parent's position and rotation are composed here, and localScale is never
			// applied. In Unity, a parent's scale also stretches the child's offset. For example,
			// a child at local (0,0,1) under an unrotated parent at the origin with scale 2 is at
			// (0,0,1) here but at (0,0,2) in Unity.
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = (object)parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return (object)parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = (object)parentTransform == null ? value : parentTransform.rotation.Inverse() * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ((object)parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add(this);
			}
		}

		public int childCount { get { return Live().Count; } }
		public Transform GetChild(int index) { return Live()[index]; }
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
	}
}
