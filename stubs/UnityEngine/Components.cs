// A stand-in for the Unity engine, which is not rebuilt here: physics, camera, sound, assets,
// the GUI draw list, input, time, levels and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Rigidbody : Component
{
	public Vector3 velocity, angularVelocity;
	public bool freezeRotation;
	public Vector3 position { get => transform.position; set => transform.position = value; }

	// Mass 1 over Unity's default fixed step of 0.02 s.
	public void AddForce (Vector3 force) => velocity += force * 0.02f;
}

// An axis-aligned box of the object's localScale about its position.
public class Collider : Component
{
	internal Vector3 min => transform.position - transform.localScale * 0.5f;
	internal Vector3 max => transform.position + transform.localScale * 0.5f;

	internal bool Overlaps (Collider o)
	{
		Vector3 lo = min, hi = max, otherLo = o.min, otherHi = o.max;
		for (int i = 0; i < 3; i++)
			if (lo [i] >= otherHi [i] || hi [i] <= otherLo [i])
				return false;
		return true;
	}
}

public class CharacterController : Collider
{
	public bool isGrounded;
	public void Move (Vector3 motion) => transform.position += motion;
}

public static class Physics
{
	// The nearest box the ray enters within maxDistance; a box that holds the origin is not hit.
	public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
	{
		hit = new RaycastHit { distance = maxDistance };
		bool found = false;
		foreach (Collider c in Engine.All<Collider> ()) {
			Vector3 min = c.min, max = c.max;
			float near = 0, far = hit.distance;
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin [i], d = ray.direction [i], lo = min [i], hi = max [i];
				inside &= o > lo && o < hi;
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max (near, d == 0 ? (o < lo || o > hi ? far + 1 : 0) : Math.Min (t1, t2));
				far = d == 0 ? far : Math.Min (far, Math.Max (t1, t2));
			}
			if (!inside && near <= far) {
				found = true;
				hit = new RaycastHit { point = ray.origin + ray.direction * near, distance = near };
			}
		}
		return found;
	}
}

public class Camera : Component
{
	public float fieldOfView = 60;
	public static Camera main => Engine.live.Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c);
	public Ray ScreenPointToRay (Vector3 position) => new Ray (transform.position, transform.forward);
}

public class AudioSource : Component
{
	public bool isPlaying;
	public void Play () => isPlaying = true;
	public void Stop () => isPlaying = false;
	public void PlayOneShot (AudioClip clip) => isPlaying = true;
}

public class AudioClip : Object { }

public class Texture : Object
{
	public int width, height;
}

public class Texture2D : Texture
{
	public Texture2D (int width, int height)
	{
		this.width = width;
		this.height = height;
	}
}

public class GUISkin : Object { }

public class Material : Object { }

public class ParticleSystem : Component
{
	public bool enableEmission;
}

public class TextMesh : Component
{
	public string text;
}

public class CanvasGroup : Component
{
	public float alpha = 1;
}

public static class RenderSettings
{
	public static Material skybox;
}

// Stands in for the renderer: every draw goes into this frame's list, which the host prints.
public static class GUI
{
	public static GUISkin skin;
	public static List<string> drawn = new List<string> ();
	public static void Label (Rect position, string text) => drawn.Add (text);
	public static void Label (Rect position, Texture image) => drawn.Add (image.name);
	public static void DrawTexture (Rect position, Texture image) => drawn.Add (image.name);
}

public static class Screen
{
	public static int width = 1280, height = 720;
	public static bool lockCursor;
}

public enum KeyCode { Escape }

// Stands in for the devices: the host sets what is held and what went down this frame.
public static class Input
{
	public static HashSet<string> buttons = new HashSet<string> ();
	public static Dictionary<string, float> axes = new Dictionary<string, float> ();
	public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
	public static bool mouseDown;
	public static Vector3 mousePosition;
	public static bool GetButton (string name) => buttons.Contains (name);
	public static float GetAxis (string name) => axes.GetValueOrDefault (name);
	public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
	public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
}

public static class Time
{
	public static float time, deltaTime;
}

public static class Application
{
	// Raised by Quit; the host reads it and ends.
	public static bool quit;
	public static void LoadLevel (int index) => Engine.pending = index;
	public static void Quit () => quit = true;
}

// Kept in a small text file in the working directory, so values outlive the process.
public static class PlayerPrefs
{
	const string file = "PlayerPrefs.txt";
	static Dictionary<string, int> values;
	static Dictionary<string, int> Values => values ??= File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
	public static int GetInt (string key) => Values.GetValueOrDefault (key);

	public static void SetInt (string key, int value)
	{
		Values [key] = value;
		File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
	}
}

// Scene-view lines: nothing to draw here.
public static class Debug
{
	public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	public static void DrawLine (Vector3 start, Vector3 end) { }
}

public class SerializeField : Attribute { }

public class AddComponentMenu : Attribute
{
	public AddComponentMenu (string menuName) { }
}
