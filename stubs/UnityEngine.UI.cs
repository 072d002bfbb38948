/*
 * Stand-in for Unity's UI (namespace UnityEngine.UI): Text, Image, Button with its onClick, and the
 * mesh-effect types (BaseMeshEffect, VertexHelper, UIVertex). Nothing is drawn: a Text keeps its
 * text, an Image its sprite and fill, a VertexHelper its vertices.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RectTransform
	{
		public Rect rect = new Rect (0, 0, 100, 30);
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<Action> listeners = new List<Action> ();
		public void AddListener (Action listener) => listeners.Add (listener);
		public void Invoke () { foreach (var l in listeners.ToArray ()) l (); }
		internal UnityEvent Copy () => new UnityEvent { listeners = new List<Action> (listeners) };
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public RectTransform rectTransform = new RectTransform ();
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color color;
	}

	public class VertexHelper
	{
		List<UIVertex> vertices = new List<UIVertex> ();
		public int currentVertCount => vertices.Count;
		public void AddVert (UIVertex v) => vertices.Add (v);
		public void PopulateUIVertex (ref UIVertex vertex, int i) => vertex = vertices [i];
		public void SetUIVertex (UIVertex vertex, int i) => vertices [i] = vertex;
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public Graphic graphic => GetComponent<Graphic> ();
		public abstract void ModifyMesh (VertexHelper vh);
	}
}
