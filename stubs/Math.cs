// Stand-in for the Unity engine's value types and maths (UnityEngine), called members only.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 down => new Vector2(0, -1);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		internal static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
	}

	/// <summary>A sprite is one unit square, so the box is the position ± half the world scale.</summary>
	public struct Bounds
	{
		internal Vector3 center;
		public Vector3 extents;

		internal static Bounds Of(Transform transform)
		{
			Vector3 scale = transform.lossyScale;
			return new Bounds { center = transform.position, extents = new Vector3(Mathf.Abs(scale.x) / 2, Mathf.Abs(scale.y) / 2, Mathf.Abs(scale.z) / 2) };
		}
	}

	public struct LayerMask
	{
		public int value;
	}

	public struct Rect
	{
		/// <summary>
		/// This stub drops the arguments, whereas Unity's Rect keeps its position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
		/// <summary>
		/// This throws when min exceeds max, as System.Math.Clamp does, whereas Unity's Mathf.Clamp
		/// does not.
		/// </summary>
		public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// Integer ranges exclude max; float ranges include it.
		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}
}
