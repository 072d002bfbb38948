/*
 * Helpers for UITextGradient: the direction of a gradient angle, a matrix that maps a point of a
 * rect so that its y runs from 0 to 1 along that direction, and the corners of a glyph quad.
 */
using UnityEngine;

public static class UIGradientUtils {

	public struct Matrix2x3 {
		public float m00, m01, m02, m10, m11, m12;

		public static Vector2 operator * (Matrix2x3 m, Vector2 v) {
			return new Vector2 (m.m00 * v.x + m.m01 * v.y + m.m02, m.m10 * v.x + m.m11 * v.y + m.m12);
		}
	}

	// A glyph's vertices come top-left, top-right, bottom-right, bottom-left.
	public static Vector2[] VerticePositions = {
		new Vector2 (0, 1), new Vector2 (1, 1), new Vector2 (1, 0), new Vector2 (0, 0)
	};

	public static Vector2 RotationDir (float angle) {
		float rad = angle * Mathf.Deg2Rad;
		return new Vector2 (Mathf.Cos (rad), Mathf.Sin (rad));
	}

	// y is the point's place along dir and x across it, each from 0 to 1 over the rect.
	public static Matrix2x3 LocalPositionMatrix (Rect rect, Vector2 dir) {
		float k = 1f / (Mathf.Abs (dir.x) + Mathf.Abs (dir.y));
		Matrix2x3 m = new Matrix2x3 ();
		m.m00 = k * dir.y / rect.width;
		m.m01 = -k * dir.x / rect.height;
		m.m02 = 0.5f - m.m00 * (rect.x + rect.width / 2) - m.m01 * (rect.y + rect.height / 2);
		m.m10 = k * dir.x / rect.width;
		m.m11 = k * dir.y / rect.height;
		m.m12 = 0.5f - m.m10 * (rect.x + rect.width / 2) - m.m11 * (rect.y + rect.height / 2);
		return m;
	}
}
