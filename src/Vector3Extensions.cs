/*
 * Projects onto the XZ plane, returning (x, z) and dropping height.
 */
using UnityEngine;
using Bravetec;

namespace Bravetec
{
	public static class Vector3Extensions {
		public static Vector2 To2D(this Vector3 v, float y = 0f) {
			return new Vector2(v.x, v.z);
		}
	}
}
