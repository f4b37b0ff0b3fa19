/*
 * Two checks. The movie strip gets a pot prefab and 48 plant prefabs with IDs 0 to 47 and runs
 * long enough to finish. It must then hold all 48 as children, have stopped its CreatePlant
 * invoke, and have moved left for kind 0 or right for kind 1. The gradient is applied to a
 * four-vertex UI mesh and checked vertex by vertex, then shown to leave a mesh alone when
 * disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>J13, the movie of the 48 plants, and J14, the gradient on a UI element's mesh.</summary>
public class MovieAndGradientTests : World {
	[Theory]
	[InlineData(0, 40f)]
	[InlineData(1, 25f)]
	public void TheMovieShowsEachOfThe48PlantsOnce(int kind, float seconds) {
		GameObject strip = Make("Movie");
		MovieControl movie = strip.AddComponent<MovieControl>();
		movie.kind = kind;
		movie.potPrefabs = Engine.Prefab(Make("Pot"));
		movie.posCreate = Make("PosCreate").transform;
		movie.back = Make("Back");
		movie.back.AddComponent<SpriteRenderer>();
		for (int i = 0; i < 48; i++) {
			movie.listPlant[i] = Engine.Prefab(Make("Plant" + i));
			movie.listPlant[i].AddComponent<Animator>();
			PlantsControl plant = movie.listPlant[i].AddComponent<PlantsControl>();
			plant.IDPlant = i;
			plant.clock = Make("Clock", movie.listPlant[i].transform);
			plant.spRender = Make("Render", movie.listPlant[i].transform);
		}
		Engine.Run(seconds);
		PlantsControl[] shown = strip.GetComponentsInChildren<PlantsControl>();
		Assert.Equal(48, shown.Length);
		// The last child is plant 47 for kind 0 and plant 0 for kind 1.
		Assert.Equal(kind == 0 ? 47 : 0, shown[47].IDPlant);
		Assert.False(movie.IsInvoking("CreatePlant"));
		Assert.True(kind == 0 ? strip.transform.position.x < -10 : strip.transform.position.x > 5);
	}

	[Fact]
	public void TheGradientColoursTheMeshFromBottomToTop() {
		Gradient gradient = Make("Label").AddComponent<Gradient>();
		gradient.bottomColor = new Color32(0, 0, 255, 255);
		gradient.topColor = new Color32(255, 0, 0, 255);
		var mesh = new VertexHelper();
		// The vertices' y values run from 0 to 40. For y = 10, a quarter of the way up, the
		// expected red is 0.25 × 255 = 63.75 and blue 191.25, kept as 63 and 191.
		foreach (float y in new[] { 0f, 10f, 20f, 40f }) mesh.AddVert(new UIVertex { position = new Vector3(y, y, 0), color = new Color32(255, 255, 255, 255) });
		mesh.AddTriangle(0, 1, 3);
		mesh.AddTriangle(1, 2, 3);
		gradient.ModifyMesh(mesh);
		var colours = new List<byte>();
		for (int i = 0; i < 4; i++) {
			UIVertex v = new UIVertex();
			mesh.PopulateUIVertex(ref v, i);
			colours.Add(v.color.r);
			colours.Add(v.color.b);
		}
		// Each vertex contributes red then blue; the blend is cut down to whole bytes, so halfway
		// (127.5) becomes 127 for both.
		Assert.Equal(new byte[] { 0, 255, 63, 191, 127, 127, 255, 0 }, colours);

		// Once disabled, ModifyMesh leaves the vertex colour as it was, so red stays 1.
		gradient.enabled = false;
		var untouched = new VertexHelper();
		untouched.AddVert(new UIVertex { color = new Color32(1, 2, 3, 4) });
		gradient.ModifyMesh(untouched);
		UIVertex only = new UIVertex();
		untouched.PopulateUIVertex(ref only, 0);
		Assert.Equal(1, only.color.r);
	}
}
