/*
 * Lifts a 2D point onto the XZ plane, using y as height.
 */
using UnityEngine;
using Bravetec;

namespace Bravetec
{
	public static class Vector2Extensions {
		public static Vector3 To3D(this Vector2 v, float y = 0f) {
			return new Vector3(v.x, y, v.y);
		}
	}
}
