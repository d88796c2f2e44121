// A stand-in for the Unity engine, which is not rebuilt here: objects, components, behaviours
// and the frame that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;

	public static implicit operator bool (Object o) => o is not null;

	public static Object Instantiate (Object original)
	{
		Transform t = Owner (original).transform;
		return Instantiate (original, t.position, t.rotation);
	}

	// Clones the whole GameObject into the running scene and hands back the clone's match of the original.
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
	{
		GameObject source = Owner (original);
		GameObject clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
		clone.components.Clear ();
		foreach (Component c in source.components)
			c.CopyTo (clone);
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return original is GameObject ? clone : clone.GetComponent (original.GetType ());
	}

	public static void Destroy (Object obj, float t = 0)
	{
		Engine.destroys.Add ((Owner (obj), Time.time + t));
	}

	static GameObject Owner (Object o) => o as GameObject ?? ((Component)o).gameObject;
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component> ();

	// Joins the running scene, as in Unity.
	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.live.Add (this);
	}

	public T AddComponent<T> () where T : Component, new ()
	{
		T c = new T { gameObject = this };
		components.Add (c);
		return c;
	}

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
	public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
	public static GameObject Find (string name) => Engine.live.FirstOrDefault (g => g.name == name);
	public static GameObject FindWithTag (string tag) => Engine.live.FirstOrDefault (g => g.tag == tag);

	internal void Send (string message, params object[] args)
	{
		foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
			b.Send (message, args);
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	public T[] GetComponents<T> () => gameObject.GetComponents<T> ();

	// A member-wise copy bound to the clone.
	internal void CopyTo (GameObject clone)
	{
		Component c = (Component)MemberwiseClone ();
		c.gameObject = clone;
		clone.components.Add (c);
		if (c is Transform t)
			clone.transform = t;
		if (c is MonoBehaviour b)
			b.started = false;
	}
}

public class MonoBehaviour : Component
{
	internal bool started;

	// Messages are found by name, public or private, as Unity does.
	internal void Send (string message, object[] args)
	{
		MethodInfo m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;
	// There is no parenting, so local and world are the same.
	public Vector3 localPosition { get => position; set => position = value; }
	public Vector3 forward => rotation * Vector3.forward;
	public Vector3 right => rotation * Vector3.right;
	public Vector3 up => rotation * Vector3.up;
	public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
	public void Rotate (float x, float y, float z) => rotation = rotation * Quaternion.Euler (x, y, z);

	// Read back in Unity's order (z, then x, then y), each within 0 to 360.
	public Vector3 localEulerAngles {
		get {
			Vector3 f = forward;
			float x = MathF.Asin (Mathf.Clamp (-f.y, -1, 1)), y = MathF.Atan2 (f.x, f.z), z = MathF.Atan2 (right.y, up.y);
			return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
		}
		set => rotation = Quaternion.Euler (value.x, value.y, value.z);
	}

	static float Degrees (float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;
}

// The host's side of the engine: the running scene, the level builders and the frame.
public static class Engine
{
	public static List<GameObject> live = new List<GameObject> ();
	public static Action[] levels = new Action[2];
	public static int level;
	internal static int? pending;
	internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)> ();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
	static GameObject clicked;

	// Prefabs are assets in Unity, never in the scene.
	public static void Prefab (GameObject asset) => live.Remove (asset);

	// The mouse button goes down for the next frame, on the object clicked if there is one.
	public static void Click (GameObject target)
	{
		Input.mouseDown = true;
		clicked = target;
	}

	public static void Load (int index)
	{
		live.Clear ();
		destroys.Clear ();
		touching.Clear ();
		level = index;
		levels [index] ();
	}

	public static void Frame (float dt)
	{
		Time.deltaTime = dt;
		Time.time += dt;
		foreach (MonoBehaviour b in All<MonoBehaviour> ().Where (b => !b.started)) {
			b.started = true;
			b.Send ("Start", null);
		}
		clicked?.Send ("OnMouseDown");
		clicked = null;
		foreach (Rigidbody r in All<Rigidbody> ())
			r.position += r.velocity * dt;
		Triggers ();
		foreach (MonoBehaviour b in All<MonoBehaviour> ())
			b.Send ("Update", null);
		GUI.drawn.Clear ();
		foreach (MonoBehaviour b in All<MonoBehaviour> ())
			b.Send ("OnGUI", null);
		foreach (var d in destroys.Where (d => d.due <= Time.time).ToList ()) {
			live.Remove (d.obj);
			destroys.Remove (d);
		}
		if (pending is int next) {
			pending = null;
			Load (next);
		}
		Input.keysDown.Clear ();
		Input.mouseDown = false;
	}

	internal static List<T> All<T> () => live.ToList ().SelectMany (g => g.GetComponents<T> ()).ToList ();

	// Boxes that begin to overlap get OnTriggerEnter on both sides, those that still do OnTriggerStay.
	static void Triggers ()
	{
		List<Collider> all = All<Collider> ();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
		for (int i = 0; i < all.Count; i++)
			for (int j = i + 1; j < all.Count; j++) {
				Collider a = all [i], b = all [j];
				if (a.gameObject == b.gameObject || !a.Overlaps (b))
					continue;
				now.Add ((a, b));
				string message = touching.Contains ((a, b)) || touching.Contains ((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
				a.gameObject.Send (message, b);
				b.gameObject.Send (message, a);
			}
		touching = now;
	}
}
