/*
 * Multiplies each text vertex colour by a blend of two colours. The blend is picked by the
 * vertex's corner and the gradient angle, so every glyph quad gets the same gradient.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[AddComponentMenu("UI/Effects/Text Gradient")]
public class UITextGradient : BaseMeshEffect {
	[Range(-180, 180)]
	public float m_angle;
	public Color m_color1 = Color.white;
	public Color m_color2 = Color.white;

	public override void ModifyMesh(VertexHelper vh) {

		if (!enabled)
			return;

		Rect area = graphic.rectTransform.rect;
		Vector2 dir = UIGradientUtils.RotationDir(m_angle);
		var localPositionMatrix = UIGradientUtils.LocalPositionMatrix(new Rect(0, 0, 1, 1), dir);

		UIVertex vertex = new UIVertex();
		for (int i = 0; i < vh.currentVertCount; ++i) {
			vh.PopulateUIVertex(ref vertex, i);
			// i % 4 picks the quad corner, so the gradient repeats on each glyph rather than
			// spanning the whole text.
			var position = UIGradientUtils.VerticePositions[i % 4];
			var transformedPosition =  localPositionMatrix * position;

			// A transformed y of 1 gives m_color1 and 0 gives m_color2; the result also keeps the
			// vertex's own colour.
			vertex.color = vertex.color * Color.Lerp(m_color2, m_color1, transformedPosition.y);

			vh.SetUIVertex(vertex, i);
		}
	}
}
