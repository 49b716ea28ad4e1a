// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Object identity, GameObjects with their components and child trees, scripts and coroutines.
	/// A destroyed Object compares equal to null. Instantiate copies a tree through CloneTree,
	/// which maps each original to its copy, then points script fields at the copies and wakes the
	/// scripts. A Coroutine steps its routine until it waits on a delay or on another coroutine.
	/// </summary>
	public class Object
	{
		string name_;
		public virtual string name { get { return name_; } set { name_ = value; } }
		internal bool destroyed;

		internal virtual bool IsDestroyed { get { return destroyed; } }

		static bool IsNull(Object o) { return o is null || o.IsDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Deep-copies the original's GameObject into the scene, places it and wakes its scripts.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneTree(map);
			clone.name = source.name + "(Clone)";
			List<MonoBehaviour> scripts = map.Values.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts) script.Remap(map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (MonoBehaviour script in scripts) World.Wake(script);
			return map[original];
		}

		public static void Destroy(Object o) { World.Destroy(o, 0); }
		public static void Destroy(Object o, float t) { World.Destroy(o, t); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// Marks the root of the tree even when a child is passed, unlike Unity, which applies
			// this only to root objects.
			go.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool kept;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			World.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable is called, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			var script = c as MonoBehaviour;
			if (script != null && !prefab) {
				World.scripts.Add(script);
				if (!World.building) World.Wake(script);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children)
				foreach (GameObject go in child.gameObject.Tree())
					yield return go;
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.localScale = transform.localScale;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localPosition = transform.localPosition;
			foreach (Component c in components) {
				if (c == transform || c.destroyed) continue;
				Component copy = c.CloneFor(clone);
				clone.components.Add(copy);
				map[c] = copy;
				var script = copy as MonoBehaviour;
				if (script != null) World.scripts.Add(script);
			}
			foreach (Transform child in transform.children) {
				GameObject childClone = child.gameObject.CloneTree(map);
				childClone.transform.AttachTo(clone.transform);
			}
			return clone;
		}

		/// <summary>Calls the method, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				var script = c as MonoBehaviour;
				if (script != null && World.Call(script, methodName)) received = true;
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string path)
		{
			// The leading slash is trimmed, so "/a" finds any active object named a, unlike Unity,
			// where it must be a root.
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in World.objects) {
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				while (i >= 0 && t.parent != null && t.parent.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An unknown tag gives an empty array here, unlike Unity, which throws.
			return World.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal override bool IsDestroyed { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>A copy of this component, with its field values, for a clone of its object.</summary>
		internal virtual Component CloneFor(GameObject go)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Light light { get { return gameObject.light; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		/// <summary>A fresh script whose public fields hold this one's values, as Unity copies serialized fields.</summary>
		internal override Component CloneFor(GameObject go)
		{
			// Only public fields are copied, unlike Unity, which also copies private fields marked
			// SerializeField.
			var c = (MonoBehaviour)Activator.CreateInstance(GetType());
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				f.SetValue(c, f.GetValue(this));
			c.gameObject = go;
			return c;
		}

		/// <summary>Points fields that referred into the original's tree at the clone's counterparts.</summary>
		internal void Remap(Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				var value = f.GetValue(this) as Object;
				Object copy;
				if (value is object && map.TryGetValue(value, out copy)) f.SetValue(this, copy);
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			World.coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)World.Method(GetType(), methodName).Invoke(this, null));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: resumes after the Updates once what it waits for is over.</summary>
	public class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		double resumeAt;
		Coroutine waitingFor;
		int steppedFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool Ready
		{
			get {
				if (steppedFrame == World.frameCount) return false;
				if (waitingFor != null) return waitingFor.done;
				return World.time >= resumeAt;
			}
		}

		internal void Resume()
		{
			if (owner.IsDestroyed) { done = true; return; }
			// An inactive object's coroutine waits and goes on once the object is active again,
			// unlike Unity, which stops it on deactivation.
			if (owner.gameObject.activeInHierarchy && Ready) Step();
		}

		internal void Step()
		{
			steppedFrame = World.frameCount;
			waitingFor = null;
			resumeAt = World.time;
			bool more = false;
			try {
				more = routine.MoveNext();
			} catch (Exception e) {
				World.Report(e, owner.GetType().Name + ".coroutine");
			}
			if (!more) {
				// Whatever waits for this one goes on in the same frame, as with yield return StartCoroutine.
				done = true;
				foreach (Coroutine co in World.coroutines.ToArray())
					if (co.waitingFor == this && !co.done) co.Step();
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			if (wait != null) resumeAt = World.time + wait.seconds;
			waitingFor = routine.Current as Coroutine;
		}
	}
}
