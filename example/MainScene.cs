using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene Main as the engine would load it: the Global object, the ground, the canvas
/// with CanvasMain and the objects its fields name, and the walkers of the parade as prefabs.
/// Art and sound are blank placeholders.
/// </summary>
public static class MainScene {
	public const int GroundLayer = 8;

	public static GameObject Make(string name, Transform parent = null, string tag = null) {
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>The object tagged Global: ReadJson and WriteJson first, as GlobalControl loads through them when it wakes.</summary>
	public static GlobalControl BuildGlobal() {
		GameObject global = Make("Global", null, "Global");
		global.AddComponent<ReadJson>();
		global.AddComponent<WriteJson>();
		return global.AddComponent<GlobalControl>();
	}

	public static CanvasMain Build() {
		BuildGlobal();
		GameObject ground = Make("Ground");
		ground.layer = GroundLayer;
		ground.transform.position = new Vector3(0, -4, 0);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);

		GameObject canvas = Make("Canvas", null, "Canvas");
		canvas.AddComponent<AudioSource>().clip = new AudioClip { name = "soundtrack" };
		CanvasMain main = canvas.AddComponent<CanvasMain>();
		main.splashScreen = new Image[] { Make("SplashBackground", canvas.transform).AddComponent<Image>(), Make("SplashDeveloper", canvas.transform).AddComponent<Image>() };
		main.logoGame = Make("Logo", canvas.transform);
		main.logoGame.SetActive(false);
		main.groupButton = Make("GroupButton", canvas.transform);
		main.groupButton.AddComponent<AudioSource>();
		main.groupButton.SetActive(false);
		main.textMusic = Make("TextMusic", main.groupButton.transform).AddComponent<Text>();
		main.textMusic.text = "MUSIC OFF";
		main.click = new AudioClip();
		main.unClick = new AudioClip();
		main.appearLogo = new AudioClip();
		main.groupSky = Make("GroupSky");
		Make("Sky", main.groupSky.transform).AddComponent<SpriteRenderer>();
		Make("Cloud", main.groupSky.transform).AddComponent<SpriteRenderer>();
		main.tree = Make("Tree");
		main.tree.AddComponent<SpriteRenderer>();
		main.mud = Make("Mud");
		main.mud.AddComponent<SpriteRenderer>();
		main.posCreateCharA = Make("PosCreateCharA");
		main.posCreateCharA.transform.position = new Vector3(-12, -2, 0);
		main.posCreateCharB = Make("PosCreateCharB");
		main.posCreateCharB.transform.position = new Vector3(12, -2, 0);
		main.listChar[0] = Gardener();
		for (int i = 1; i < 6; i++) main.listChar[i] = Walker("Walker" + i);
		return main;
	}

	/// <summary>The gardener as the parade uses it: body, render and sight.</summary>
	static GameObject Gardener() {
		GameObject g = Engine.Prefab(Make("Gardener", null, "Player"));
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
		g.AddComponent<Animator>();
		g.AddComponent<AudioSource>();
		MainCharControl c = g.AddComponent<MainCharControl>();
		c.render = Make("Render", g.transform);
		c.Sight = Make("Sight", g.transform);
		c.maxSpeed = 2;
		return g;
	}

	/// <summary>A zombie that walks on the ground, its feet and sight points as children.</summary>
	public static GameObject Walker(string name) {
		GameObject z = Engine.Prefab(Make(name));
		ZombiesControl c = z.AddComponent<ZombiesControl>();
		c.groundCheck = Make("GroundCheck", z.transform).transform;
		c.groundCheck.localPosition = new Vector3(0, -1.05f, 0);
		c.sightPointA = Make("SightA", z.transform).transform;
		c.sightPointB = Make("SightB", z.transform).transform;
		c.sightPointB.localPosition = new Vector3(-1, 0, 0);
		c.render = Make("Render", z.transform);
		c.effectStupid = Make("EffectStupid", z.transform);
		c.boxCol = Make("BoxCol", z.transform);
		c.boxCol.AddComponent<BoxCollider2D>().isTrigger = true;
		c.whatIsGround = 1 << GroundLayer;
		c.whatIsPlant = 1 << 9;
		c.isMoving = true;
		c.maxHealth = 100;
		z.AddComponent<Rigidbody2D>().isKinematic = true;
		z.AddComponent<Animator>();
		return z;
	}
}
