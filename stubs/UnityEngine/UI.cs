// Stand-in for the Unity engine (not Unity itself): the UI components that hold state, and the mesh
// types a UI effect modifies. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public struct UIVertex {
		public Vector3 position;
		public Color32 color;
	}

	/// <summary>A UI element's mesh: vertices and the triangles that index them.</summary>
	public class VertexHelper {
		readonly List<UIVertex> vertices = new List<UIVertex>();
		readonly List<int> indices = new List<int>();
		public int currentVertCount { get { return vertices.Count; } }
		public void AddVert(UIVertex v) { vertices.Add(v); }
		public void AddTriangle(int a, int b, int c) { indices.Add(a); indices.Add(b); indices.Add(c); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = vertices[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { vertices[i] = vertex; }
		/// <summary>The triangles' vertices in order, three for each triangle.</summary>
		public void GetUIVertexStream(List<UIVertex> stream) {
			stream.Clear();
			foreach (int i in indices) stream.Add(vertices[i]);
		}
	}
}

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
		public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
	}
}

namespace UnityEngine.UI {
	public class Graphic : EventSystems.UIBehaviour {
		public Color color = Color.white;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic {
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MaskableGraphic {
		public Sprite sprite;
		float fill = 1;
		/// <summary>Kept between 0 and 1, as the engine's.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
		public bool fillClockwise = true;
	}

	public class Selectable : EventSystems.UIBehaviour { }

	/// <summary>Clicks come from the host, which calls the method the scene wires to the button.</summary>
	public class Button : Selectable { }

	public class Scrollbar : Selectable {
		float position;
		/// <summary>Kept between 0 and 1, as the engine's.</summary>
		public float value { get { return position; } set { position = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : EventSystems.UIBehaviour {
		public RectTransform content;
		public Scrollbar verticalScrollbar;
	}

	public abstract class BaseMeshEffect : EventSystems.UIBehaviour {
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
