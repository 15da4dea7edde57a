// Stand-in for the Unity engine (UnityEngine.dll): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Scenes are not written, so looked-up objects and components are
// made as blank placeholders; Engine.cs runs Unity's calls by name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return o is null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) && IsNull(b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static Object Instantiate(Object original)
		{
			var source = original is Component c ? c.gameObject : (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is Component c)
				return Engine.Clone(c.gameObject, position, rotation).GetComponent(c.GetType());
			return Engine.Clone((GameObject)original, position, rotation);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			var found = FindObjectsOfType(typeof(T));
			return found.Length > 0 ? (T)found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in Engine.Live())
			{
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (var c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		readonly Transform ownTransform;

		public string tag = "Untagged";
		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			ownTransform = (Transform)Add(typeof(Transform));
			if (inScene) Engine.objects.Add(this);
		}

		internal Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		/// <summary>The object's component of this type, or a blank one added to it.</summary>
		internal Component GetComponent(Type type) { return Find(type) ?? Add(type); }
		/// <summary>
		/// Never null: a missing component is added blank, as it is for the shortcut properties
		/// below, where Unity returns null.
		/// </summary>
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Only this object's own scripts are enabled or disabled and its children keep running,
		/// unlike Unity, where an inactive parent deactivates its whole hierarchy.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			foreach (var script in Engine.Scripts(this))
				if (value) Engine.Enable(script); else Engine.Disable(script);
		}

		/// <summary>
		/// options is ignored, so a message no script takes passes silently, where Unity with
		/// RequireReceiver logs an error.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (var script in Engine.Scripts(this))
				if (Engine.IsLive(script)) Engine.Call(script, methodName);
		}

		/// <summary>The active object of this name, or a blank, active placeholder made for it.</summary>
		public static GameObject Find(string name)
		{
			foreach (var go in Engine.Live())
				if (go.name == name) return go;
			// Unity returns null for a name it cannot find.
			return new GameObject(name);
		}

		/// <summary>
		/// A tag that nothing carries, defined or not, gives an empty array, where Unity throws for
		/// a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (var go in Engine.Live())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Animation animation { get { return gameObject.animation; } }

		internal virtual Component CopyTo(GameObject owner)
		{
			// A shallow copy: fields still point at the original's objects, whereas Unity's
			// Instantiate repoints references inside the copied hierarchy to their clones.
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			owner.components.Add(copy);
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour script)
				{
					if (value) Engine.Enable(script); else Engine.Disable(script);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started, enableCalled;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(string methodName)
		{
			var routine = Engine.Call(this, methodName) as IEnumerator;
			if (routine != null) Engine.StartCoroutine(this, routine);
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awake = copy.started = copy.enableCalled = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>Place and turn relative to the parent, so a child follows its parent as in Unity.</summary>
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// A parent's scale plays no part, unlike Unity, where it also stretches the child's
			// local offset.
			get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }

		/// <summary>Setting the parent keeps the world place and turn, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 place = position;
				Quaternion turn = rotation;
				if (parentTransform is not null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null) value.children.Add(this);
				position = place;
				rotation = turn;
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle)); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}
}
