// A stand-in for the Unity engine, which is not rebuilt here: vectors, rotations and the maths
// the scripts call. System.Numerics does the rotation work.
using System;
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3 (float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero => new Vector3 (0, 0, 0);
	public static Vector3 one => new Vector3 (1, 1, 1);
	public static Vector3 up => new Vector3 (0, 1, 0);
	public static Vector3 down => new Vector3 (0, -1, 0);
	public static Vector3 right => new Vector3 (1, 0, 0);
	public static Vector3 left => new Vector3 (-1, 0, 0);
	public static Vector3 forward => new Vector3 (0, 0, 1);
	/// <summary>
	/// Any index other than 0 or 1 returns z here, where Unity's indexer throws
	/// IndexOutOfRangeException. This indexer also has no setter, unlike Unity's.
	/// </summary>
	public float this [int i] => i == 0 ? x : i == 1 ? y : z;
	public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);
	public static implicit operator Num.Vector3 (Vector3 v) => new Num.Vector3 (v.x, v.y, v.z);
	public static implicit operator Vector3 (Num.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

public struct Quaternion
{
	Num.Quaternion q;

	Quaternion (Num.Quaternion q)
	{
		this.q = q;
	}

	const float Radians = MathF.PI / 180;
	public static Quaternion identity => new Quaternion (Num.Quaternion.Identity);

	// Unity turns about z, then x, then y: System.Numerics' roll, pitch, yaw.
	public static Quaternion Euler (float x, float y, float z) => new Quaternion (Num.Quaternion.CreateFromYawPitchRoll (y * Radians, x * Radians, z * Radians));
	public static Quaternion AngleAxis (float angle, Vector3 axis) => new Quaternion (Num.Quaternion.CreateFromAxisAngle (Num.Vector3.Normalize (axis), angle * Radians));
	public static Quaternion LookRotation (Vector3 d) => Euler (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) / Radians, MathF.Atan2 (d.x, d.z) / Radians, 0);
	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (Num.Quaternion.Slerp (a.q, b.q, Mathf.Clamp (t, 0, 1)));
	public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
	public static Vector3 operator * (Quaternion a, Vector3 v) => Num.Vector3.Transform (v, a.q);
}

public static class Mathf
{
	public static float Clamp (float value, float min, float max) => Math.Min (Math.Max (value, min), max);
}

public static class Random
{
	static System.Random random = new System.Random ();
	public static void InitState (int seed) => random = new System.Random (seed);
	// The int upper bound is excluded, the float one included.
	public static int Range (int min, int max) => random.Next (min, max);
	public static float Range (float min, float max) => min + (max - min) * random.Next (int.MaxValue) / (int.MaxValue - 1f);
}

public struct Rect
{
	public float x, y, width, height;

	public Rect (float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public struct Color
{
	public float r, g, b;
	/// <summary>
	/// This Color has no alpha field, whereas Unity's Color.green and Color.red carry an alpha of
	/// 1.
	/// </summary>
	public static Color green => new Color { g = 1 };
	public static Color red => new Color { r = 1 };
}

public struct Ray
{
	public Vector3 origin, direction;

	public Ray (Vector3 origin, Vector3 direction)
	{
		this.origin = origin;
		this.direction = direction.normalized;
	}
}

public struct RaycastHit
{
	public Vector3 point;
	public float distance;
}
