using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using Color32 = UnityEngine.Color32;

#if UNITY_EDITOR
using UnityEditor;
#endif

[AddComponentMenu ("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	public Color32 topColor = Color.white;							// Top color of gradient
	public Color32 bottomColor = Color.black;                       // Bottom color of gradient
	
	public override void ModifyMesh(VertexHelper helper)
	{
		if (!IsActive() || helper.currentVertCount == 0)
		{
			return;
		}
		List<UIVertex> verts = new List<UIVertex>();
		helper.GetUIVertexStream(verts);

		float bottomY = verts[0].position.y;
		float topY = verts[0].position.y;

		for (int i = 1; i < verts.Count; i ++)
		{
			float y = verts[i].position.y;
			if (y > topY)
			{
				topY = y;
			}
			else if (y < bottomY)
			{
				bottomY = y;
			}
		}

		float uiElementHeight = topY - bottomY;
		
		UIVertex vertex = new UIVertex();
		for (int i = 0; i < helper.currentVertCount; i ++)
		{
			helper.PopulateUIVertex(ref vertex, i);
			vertex.color = Color32.Lerp (bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
			helper.SetUIVertex(vertex, i);
		}
	}
}
