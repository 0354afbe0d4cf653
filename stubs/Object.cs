// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), written from what src/ calls. Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and is false, as in the engine.
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => (!a || !b) ? !a && !b : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		internal Object Copy() => (Object)MemberwiseClone();

		public static void Destroy(Object obj)
		{
			if (obj)
				StandIn.Host.doomed.Add(obj);
		}
		/// <summary>
		/// Unity accepts a component here and keeps its object; this stub casts to GameObject, so a
		/// component throws InvalidCastException.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => StandIn.Host.Clone(original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			StandIn.Host.scene.Add(this);
		}

		public Component AddComponent(Type componentType)
		{
			// Unity runs a new script's Awake inside AddComponent; here it waits for the next
			// Host.Frame, and never comes for an object outside the scene.
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		// Calls the named method on every script of the object, whatever its access, with or
		// without the value.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				StandIn.Host.Call(b, methodName, value);
		}

		/// <summary>
		/// Unity's Find skips inactive objects and takes slash paths; this stub has no inactive
		/// state and compares whole names only.
		/// </summary>
		public static GameObject Find(string name) => StandIn.Host.scene.FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => StandIn.Host.scene.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => StandIn.Host.scene.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUITexture guiTexture => gameObject.guiTexture;
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// 0 new, 1 awoken, 2 started.
		internal int stage;

		public void StartCoroutine(IEnumerator routine) => StandIn.Host.StartRoutine(this, routine);
		public void StartCoroutine_Auto(IEnumerator routine) => StandIn.Host.StartRoutine(this, routine);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => StandIn.Host.invokes.Add(new StandIn.Host.Invoker { owner = this, name = methodName, next = StandIn.Host.time + time, rate = repeatRate });
		public void CancelInvoke(string methodName) => StandIn.Host.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
	}

	// Position and rotation are kept local to the parent; scale does not enter the world pose.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + Quaternion.Turn(parentTransform.rotation, localPosition);
			set => localPosition = parentTransform is null ? value : Quaternion.Turn(Quaternion.Inverse(parentTransform.rotation), value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentTransform is null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public Vector3 InverseTransformPoint(Vector3 position) => Quaternion.Turn(Quaternion.Inverse(rotation), position - this.position);
	}
}
