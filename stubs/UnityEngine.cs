// Stand-in for the Unity engine's scene objects: UnityEngine.Object, GameObject, Component, MonoBehaviour and
// Transform, with only the members that src/ calls. Host (Host.cs) holds the running scene and drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public class Object {

	internal bool destroyed;

	public virtual string name { get; set; }

	/// <summary>
	/// True unless null or destroyed.
	/// </summary>
	public static implicit operator bool (Object o) => o != null && !o.destroyed;

	/// <summary>
	/// Destroys a GameObject or a component after t seconds of game time, at the end of that frame.
	/// </summary>
	public static void Destroy (Object obj, float t = 0) => Host.destroys.Add ((obj, Host.time + t));

	/// <summary>
	/// A clone named "NAME(Clone)" with its children and components in the running scene; references between parts
	/// of the original point to the matching parts of the clone.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		var source = (GameObject)original;
		var map = new Dictionary<Object, Object> ();
		var clone = Copy (source, null, position - source.transform.position, map);
		clone.name += "(Clone)";
		clone.transform.rotation = rotation;
		foreach (var c in map.Values.OfType<Component> ().Where (c => !(c is Transform)).ToList ()) {
			for (var t = c.GetType (); t != typeof (Object); t = t.BaseType)
				foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue (c, Remap (f.GetValue (c), map));
			Host.Call (c, "Awake");
		}
		return clone;
	}

	static GameObject Copy (GameObject from, Transform parent, Vector3 shift, Dictionary<Object, Object> map) {
		var go = new GameObject (from.name) { tag = from.tag };
		go.SetActive (from.activeSelf);
		go.transform.position = from.transform.position + shift;
		go.transform.rotation = from.transform.rotation;
		go.transform.parent = parent;
		map[from] = go;
		map[from.transform] = go.transform;
		foreach (var c in from.components.Where (c => !(c is Transform))) {
			var k = (Component)c.MemberwiseClone ();
			k.started = false;
			go.components.Add (k);
			map[c] = k;
		}
		foreach (var child in from.transform.children.ToList ())
			Copy (child.gameObject, go.transform, shift, map);
		return go;
	}

	static object Remap (object value, Dictionary<Object, Object> map) {
		if (value is Object o && map.TryGetValue (o, out var mapped))
			return mapped;
		if (!(value is Array array))
			return value;
		var copy = (Array)array.Clone ();
		for (int i = 0; i < copy.Length; i++)
			copy.SetValue (Remap (copy.GetValue (i), map), i);
		return copy;
	}

	public static Object FindObjectOfType (Type type) =>
		Host.Live ().SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);

	internal static void DestroyNow (Object obj) {
		if (!obj)
			return;
		obj.destroyed = true;
		if (obj is GameObject g) {
			g.transform.parent = null;
			Host.objects.Remove (g);
			foreach (var c in g.components)
				c.destroyed = true;
			foreach (var child in g.transform.children.ToList ())
				DestroyNow (child.gameObject);
		}
		else if (obj is Component c)
			c.gameObject.components.Remove (c);
	}
}

public class GameObject : Object {

	internal readonly List<Component> components = new List<Component> ();

	public string tag = "Untagged";

	public readonly Transform transform;

	public bool activeSelf { get; private set; } = true;

	/// <summary>
	/// Joins the running scene at once.
	/// </summary>
	public GameObject (string name) {
		this.name = name;
		transform = new Transform { go = this };
		components.Add (transform);
		Host.objects.Add (this);
	}

	public GameObject gameObject => this;

	/// <summary>
	/// Active when it and every parent are.
	/// </summary>
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public void SetActive (bool value) => activeSelf = value;

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	/// <summary>
	/// Awake runs at once.
	/// </summary>
	public T AddComponent<T> () where T : Component, new() {
		var c = new T { go = this };
		components.Add (c);
		Host.Call (c, "Awake");
		return c;
	}

	/// <summary>
	/// Its own and its active children's, Transform included.
	/// </summary>
	public T[] GetComponentsInChildren<T> () =>
		components.OfType<T> ().Concat (transform.children.Where (t => t.gameObject.activeSelf)
			.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();

	/// <summary>
	/// Active objects only, as are the tag lookups.
	/// </summary>
	public static GameObject Find (string name) => Host.Live ().FirstOrDefault (g => g.name == name);

	public static GameObject FindWithTag (string tag) => Host.Live ().FirstOrDefault (g => g.tag == tag);

	public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);
}

public class Component : Object {

	internal GameObject go;

	internal bool started;

	public GameObject gameObject => go;

	public Transform transform => go.transform;

	public string tag => go.tag;

	public override string name { get => go.name; set => go.name = value; }

	public T GetComponent<T> () => go.GetComponent<T> ();

	public T[] GetComponentsInChildren<T> () => go.GetComponentsInChildren<T> ();
}

public class MonoBehaviour : Component {

	/// <summary>
	/// Runs the named IEnumerator method to its first yield at once; Host resumes it.
	/// </summary>
	public void StartCoroutine (string methodName) =>
		Host.Resume (new Host.Routine { owner = this, steps = Host.Call (this, methodName) as IEnumerator });

	public void InvokeRepeating (string methodName, float time, float repeatRate) =>
		Host.invokes.Add (new Host.Repeat { owner = this, method = methodName, next = Host.time + time, rate = repeatRate });

	public static void print (object message) => Debug.Log (message);
}

/// <summary>
/// Plain: position and rotation are world values, and a parent's move does not carry its children.
/// </summary>
public class Transform : Component {

	internal readonly List<Transform> children = new List<Transform> ();

	Transform up;

	public Vector3 position;

	public Quaternion rotation = Quaternion.identity;

	public Transform parent {
		get => up;
		set {
			up?.children.Remove (this);
			up = value;
			value?.children.Add (this);
		}
	}

	public Vector3 localEulerAngles {
		get => rotation.eulerAngles;
		set => rotation = Quaternion.Euler (value.x, value.y, value.z);
	}

	/// <summary>
	/// Degrees about its own axes.
	/// </summary>
	public void Rotate (float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler (xAngle, yAngle, zAngle);

	public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);

	public N.Matrix4x4 localToWorldMatrix => N.Matrix4x4.CreateFromQuaternion (rotation.q) * N.Matrix4x4.CreateTranslation (position.Num);
}
}
