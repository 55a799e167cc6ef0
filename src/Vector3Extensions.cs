/*
 * Drops z to turn a 3D vector into a 2D one.
 */
using UnityEngine;

public static class Vector3Extensions
{
	public static Vector2 toVector2(this Vector3 vector)
	{
		return new Vector2(vector.x, vector.y);
	}
}
