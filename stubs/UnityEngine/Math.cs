// Stand-in for the game engine: vectors, rotations (worked by System.Numerics), colours and the screen.
using System;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => new Vector3 (0, 0, 0);
		/// <summary>
		/// Any axis other than 0 or 1 gives z here, where Unity throws IndexOutOfRangeException; it
		/// is also read-only, unlike Unity's.
		/// </summary>
		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static implicit operator Numerics.Vector3 (Vector3 v) => new Numerics.Vector3 (v.x, v.y, v.z);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		Numerics.Quaternion value;

		Quaternion (Numerics.Quaternion value) => this.value = value;

		public static Quaternion identity => new Quaternion (Numerics.Quaternion.Identity);

		// Turns about Z, then X, then Y, by degrees.
		public static Quaternion Euler (Vector3 euler) =>
			new Quaternion (Numerics.Quaternion.CreateFromYawPitchRoll (euler.y * MathF.PI / 180, euler.x * MathF.PI / 180, euler.z * MathF.PI / 180));

		// Turns Z onto forward and Y toward upwards; a zero forward gives identity.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) => forward.x == 0 && forward.y == 0 && forward.z == 0 ? identity
			: new Quaternion (Numerics.Quaternion.CreateFromRotationMatrix (Numerics.Matrix4x4.CreateWorld (default, -forward, upwards)));

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (Numerics.Quaternion.Slerp (a.value, b.value, Math.Clamp (t, 0, 1)));
		internal Quaternion Inverse () => new Quaternion (Numerics.Quaternion.Inverse (value));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.value * b.value);

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			Numerics.Vector3 turned = Numerics.Vector3.Transform (point, rotation.value);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

		public static Color operator + (Color c, Color d) => new Color (c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
		public static Color operator - (Color c, Color d) => new Color (c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32 (Color c) => new Color32 { r = Byte (c.r), g = Byte (c.g), b = Byte (c.b), a = Byte (c.a) };

		static byte Byte (float channel) => (byte)MathF.Round (Math.Clamp (channel, 0, 1) * 255);
	}

	public static class Mathf
	{
		public static float Floor (float f) => MathF.Floor (f);
		public static int FloorToInt (float f) => (int)MathF.Floor (f);
	}

	// Where a label would stand; the host only lists the labels.
	public struct Rect
	{
		/// <summary>
		/// The stub ignores every argument, where Unity's Rect keeps position and size.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600 here, where Unity reports the real screen size.
		/// </summary>
		public static int width => 800;
		public static int height => 600;
	}
}
