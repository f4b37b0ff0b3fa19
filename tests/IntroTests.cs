/*
 * Builds the objects of the IntroGame scene by hand and runs its timeline in simulated time. The
 * first test follows a new game: the intro text changes, and the gardener walks left from x = 6
 * into the StopScare trigger at x = -2 and stops. The item group then appears, the tutorial button
 * is enabled later, and StartTutorial loads ChoosePlant. The second test starts at stage 41. There
 * the ending board shows the play time, the Global object and GroupZombie are removed, and the
 * same button quits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J3: the intro's timeline, the gardener walking into the StopScare area, and the ending.</summary>
public class IntroTests : World {
	GameObject Prefab(string name) { return Engine.Prefab(Make(name)); }

	/// <summary>The objects of the scene IntroGame that CanvasIntro, MainCharControl and SightPlayerControl use.</summary>
	CanvasIntro Scene() {
		Make("MainCamera", null, "MainCamera").AddComponent<Camera>();
		GameObject ground = Make("Ground");
		ground.layer = MainScene.GroundLayer;
		// The ground's top edge is at y = -18 (centre -19, height 2), so the gardener placed at y
		// = -17 with a 2-high box stands on it.
		ground.transform.position = new Vector3(0, -19, 0);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);
		GameObject stopScare = Make("StopScare", null, "StopScare");
		// The StopScare trigger sits on the gardener's level at x = -2; the first test expects him
		// to stop between x = -3 and 0 once he reaches it.
		stopScare.transform.position = new Vector3(-2, -17, 0);
		stopScare.AddComponent<BoxCollider2D>().isTrigger = true;
		Make("GroupZombie");

		GameObject player = Make("Gardener", null, "Player");
		player.transform.position = new Vector3(6, -17, 0);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		MainCharControl gardener = player.AddComponent<MainCharControl>();
		gardener.maxSpeed = 2;
		gardener.render = Make("Render", player.transform);
		gardener.Sight = Make("Sight", player.transform);
		gardener.Sight.AddComponent<CircleCollider2D>().isTrigger = true;
		gardener.Sight.AddComponent<SightPlayerControl>();
		gardener.leftShoes = Make("LeftShoes", player.transform);
		gardener.rightShoes = Make("RightShoes", player.transform);
		gardener.leftGloves = Make("LeftGloves", player.transform);
		gardener.rightGloves = Make("RightGloves", player.transform);
		gardener.glasses = Make("Glasses", player.transform);
		gardener.hat = Make("Hat", player.transform);

		GameObject canvas = Make("Canvas", null, "Canvas");
		canvas.AddComponent<AudioSource>().clip = new AudioClip();
		CanvasIntro intro = canvas.AddComponent<CanvasIntro>();
		intro.introText = Make("IntroText", canvas.transform);
		intro.introText.AddComponent<Text>();
		intro.mainText = Make("MainText", canvas.transform);
		intro.button = Make("Button", canvas.transform);
		// The button starts disabled and half transparent; the first test expects it to stay
		// disabled until about 9 s after the items appear.
		intro.button.AddComponent<Button>().enabled = false;
		intro.button.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
		Make("Label", intro.button.transform).AddComponent<Text>();
		intro.time = Make("Time", canvas.transform).AddComponent<Text>();
		intro.endBoard = Make("EndBoard", canvas.transform);
		intro.endBoard.SetActive(false);
		intro.groupHead = Make("GroupHead", canvas.transform);
		intro.groupHead.SetActive(false);
		intro.spark = Prefab("Spark");
		intro.groupItem = Prefab("GroupItem");
		intro.fireworks = Prefab("Fireworks");
		// Two zombie prefabs; once the button is enabled, the first test expects exactly two
		// ZombiesControl objects.
		intro.zombiePrefab1 = MainScene.Walker("SmallZombie");
		intro.zombiePrefab2 = MainScene.Walker("Zombie");
		return intro;
	}

	[Fact]
	public void TheGardenerWalksToTheStopScareAreaThenTheItemsAndTheButtonShow() {
		MainScene.BuildGlobal();
		CanvasIntro intro = Scene();
		Engine.Run(10);
		Assert.False(intro.introText.activeSelf);
		// With a precision of one decimal, the gardener is still at about x = 6 after 10 s, so his
		// walk has not started yet.
		Assert.Equal(6, intro.player.transform.position.x, 1);
		Engine.Run(21);
		Assert.Equal("HOW TO PROTECT\nYOUR HOUSE?", intro.introText.GetComponent<Text>().text);
		// The message is reported if no GroupItem clone has appeared within the 10 s limit.
		Assert.True(Engine.RunUntil(() => GameObject.Find("GroupItem(Clone)") != null, 10), "the gardener reaches StopScare and shows the items");
		Assert.InRange(intro.player.transform.position.x, -3, 0);
		Assert.Equal(0, intro.player.GetComponent<MainCharControl>().speed);
		Assert.False(intro.button.GetComponent<Button>().enabled);
		Engine.Run(9);
		Assert.True(intro.button.GetComponent<Button>().enabled);
		Assert.Equal(2, Object.FindObjectsOfType<ZombiesControl>().Length);

		intro.StartTutorial();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "ChoosePlant" }, Engine.LoadedScenes);
	}

	[Fact]
	public void AtStage41TheEndingShowsTheTimePlayedAndTheGlobalObjectGoes() {
		GlobalControl global = MainScene.BuildGlobal();
		global.mainStage = 41;
		// 7384 s is 2 hours (7200 s) plus 184 s, which holds 3 whole minutes; the leftover 4 s do
		// not appear in the expected label.
		global.timeRemaining = 7384;
		CanvasIntro intro = Scene();
		// One step is enough, because the ending is set up at start. It destroys the persistent
		// Global object and GroupZombie.
		Engine.Step();
		Assert.True(intro.endBoard.activeSelf);
		Assert.Equal("Time: \n2 hours 3 minutes", intro.time.text);
		Assert.Null(GameObject.FindGameObjectWithTag("Global"));
		Assert.Null(GameObject.Find("GroupZombie"));

		intro.StartTutorial();
		Engine.Run(0.5f);
		// At the ending, the same StartTutorial handler requests quit instead of loading a scene.
		Assert.True(Engine.QuitRequested);
	}
}
