// Stand-in for the Unity engine's math types (Vector3, Quaternion, Color, Mathf, Random), with only the members that
// src/ calls. The work is handed to System.Numerics: left-handed, +Y up, +Z forward, angles in degrees.
using System;
using N = System.Numerics;

namespace UnityEngine {

public struct Vector3 {

	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero => new Vector3 (0, 0, 0);

	internal N.Vector3 Num => new N.Vector3 (x, y, z);

	internal static Vector3 From (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);

	public static Vector3 operator + (Vector3 a, Vector3 b) => From (a.Num + b.Num);

	public static Vector3 operator - (Vector3 a, Vector3 b) => From (a.Num - b.Num);

	public static Vector3 operator * (Vector3 a, float d) => From (a.Num * d);

	public static float Distance (Vector3 a, Vector3 b) => N.Vector3.Distance (a.Num, b.Num);

	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
		var toTarget = target.Num - current.Num;
		float distance = toTarget.Length ();
		return distance <= maxDistanceDelta || distance == 0 ? target : From (current.Num + toTarget / distance * maxDistanceDelta);
	}
}

public struct Quaternion {

	const float Rad = MathF.PI / 180;

	internal N.Quaternion q;

	Quaternion (N.Quaternion q) {
		this.q = q;
	}

	public static Quaternion identity => new Quaternion (N.Quaternion.Identity);

	/// <summary>
	/// Z degrees about the forward axis, then X about the right axis, then Y about the up axis.
	/// </summary>
	public static Quaternion Euler (float x, float y, float z) => new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * Rad, x * Rad, z * Rad));

	/// <summary>
	/// The angles that Euler takes back to this rotation, each within 0..360.
	/// </summary>
	public Vector3 eulerAngles {
		get {
			float x = q.X, y = q.Y, z = q.Z, w = q.W;
			float sinX = Math.Clamp (2 * (w * x - y * z), -1, 1);
			bool locked = MathF.Abs (sinX) > 0.9999f;
			float ey = locked ? MathF.Atan2 (2 * (w * y - x * z), 1 - 2 * (y * y + z * z)) : MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			float ez = locked ? 0 : MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			return new Vector3 (Degrees (MathF.Asin (sinX)), Degrees (ey), Degrees (ez));
		}
	}

	static float Degrees (float radians) => (radians / Rad % 360 + 360) % 360;

	public static Quaternion LookRotation (Vector3 forward) => LookRotation (forward, new Vector3 (0, 1, 0));

	/// <summary>
	/// +Z along forward and +Y toward upwards; a zero forward gives identity.
	/// </summary>
	public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
		if (forward.Num == N.Vector3.Zero)
			return identity;
		var f = N.Vector3.Normalize (forward.Num);
		var r = N.Vector3.Normalize (N.Vector3.Cross (upwards.Num, f));
		var u = N.Vector3.Cross (f, r);
		return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
	}

	public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Lerp (a.q, b.q, Math.Clamp (t, 0, 1)));

	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));

	/// <summary>
	/// Rotates by b, then by a.
	/// </summary>
	public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
}

public struct Color {

	public float r, g, b, a;

	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color green => new Color (0, 1, 0, 1);
}

public static class Mathf {

	public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);

	public static float Round (float f) => MathF.Round (f);

	public static float Floor (float f) => MathF.Floor (f);

	public static int RoundToInt (float f) => (int)MathF.Round (f);

	public static int Min (int a, int b) => Math.Min (a, b);
}

public static class Random {

	static readonly System.Random source = new System.Random ();

	/// <summary>
	/// The upper bound is excluded.
	/// </summary>
	public static int Range (int min, int max) => source.Next (min, max);
}
}
