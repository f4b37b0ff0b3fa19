/*
 * Builds a battle scene object by object for the tests that derive from it. Battle fills the
 * global save state, then creates the camera, ground, doors, gardener, pot group, portal, stage
 * canvas and background, and wires each control's fields to the objects it needs. ShootingPlant
 * and Zombie make the prefabs that the pot group and the portal hold, with Sprite and Prefab as
 * small helpers. Battle must run before anything uses the protected fields, and PlantIntoThePot
 * drives a planting through the card, the pot and the gardener stored in them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of a battle scene (MainStage1Floor) that its scripts use, as the scene joins them:
/// ground, house doors, camera, gardener, one pot, the portal, the stage canvas and the prefabs of a
/// shooting plant, a zombie and the fruit. Layers: 8 ground, 9 plants, 10 zombies.
/// </summary>
public class BattleScene : World {
	/// <summary>
	/// Only Battle sets these fields; they stay null until it runs.
	/// </summary>
	protected CanvasControl canvas;
	protected MainCharControl gardener;
	protected PotsControl pot;
	protected CreateZombie portal;
	protected PlantCardInStageControl card;

	/// <summary>
	/// Makes a child object with a SpriteRenderer; it is used for every body part that a control
	/// holds in a field.
	/// </summary>
	static GameObject Sprite(string name, Transform parent) {
		GameObject go = Make(name, parent);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>
	/// Wraps Make in Engine.Prefab so the object is kept as a template that the code instantiates.
	/// </summary>
	static GameObject Prefab(string name) { return Engine.Prefab(Make(name)); }

	/// <summary>A plant that grows for 10 s, then shoots a bullet of 50 damage along +x at zombies within 8 units.</summary>
	protected static GameObject ShootingPlant(int id) {
		GameObject plant = Prefab("Plant" + id);
		plant.AddComponent<Animator>();
		plant.AddComponent<BoxCollider2D>().isTrigger = true;
		PlantsControl control = plant.AddComponent<PlantsControl>();
		control.IDPlant = id;
		control.maxHealth = 100;
		control.plantDamage = 50;
		// Mask 1 << 10 selects layer 10, where the zombies' hit boxes sit.
		control.whatIsZombie = 1 << 10;
		control.sightPointA = Make("SightA", plant.transform).transform;
		control.sightPointB = Make("SightB", plant.transform).transform;
		// Sight runs from the plant's origin to 8 units ahead and half a unit up, which gives the
		// 8-unit range.
		control.sightPointB.localPosition = new Vector3(8, 0.5f, 0);
		control.clock = Make("Clock", plant.transform);
		control.spRender = Make("Render", plant.transform);
		Sprite("Leaf", control.spRender.transform);
		control.starSprite = Sprite("Star", plant.transform);
		// Five upgrade entries, each kind 0 with amount 10; in the watering test one star takes
		// damage from 50 to 60.
		control.kindIndex.AddRange(new[] { 0, 0, 0, 0, 0 });
		control.addIndex.AddRange(new[] { 10, 10, 10, 10, 10 });
		plant.AddComponent<GameObjMoveControl>().enabled = false;
		AttackForwardControl attack = plant.AddComponent<AttackForwardControl>();
		// One shot per second, at speed 300, from half a unit ahead of the plant.
		attack.cooldownAttack = 1;
		attack.vBullet = 300;
		attack.spawnPoint = Make("SpawnPoint", plant.transform).transform;
		attack.spawnPoint.localPosition = new Vector3(0.5f, 0, 0);
		attack.effectBulletPrefab = Prefab("BulletEffect");
		attack.bulletPrefab = Prefab("Bullet");
		// Zero gravity keeps the bullet flying level along +x.
		attack.bulletPrefab.AddComponent<Rigidbody2D>().gravityScale = 0;
		attack.bulletPrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		attack.bulletPrefab.AddComponent<BulletControl>().bloodZombie = Prefab("Blood");
		return plant;
	}

	/// <summary>A zombie of 100 health that walks left on the ground at 1.7 and eats the plants in front of it.</summary>
	protected static GameObject Zombie(string name) {
		GameObject z = Prefab(name);
		// Kinematic, so gravity and collisions do not move the body.
		z.AddComponent<Rigidbody2D>().isKinematic = true;
		z.AddComponent<Animator>();
		ZombiesControl c = z.AddComponent<ZombiesControl>();
		c.speed = 1.7f;
		c.maxHealth = 100;
		c.isMoving = true;
		// Ground on layer 8 and plants on layer 9, matching the layer that Battle gives the
		// ground.
		c.whatIsGround = 1 << 8;
		c.whatIsPlant = 1 << 9;
		c.groundCheck = Make("GroundCheck", z.transform).transform;
		// At a zombie height of -17 the check sits at -18.05, just below the top of the ground,
		// which is centred at -19 and is 2 high, so its top is at -18.
		c.groundCheck.localPosition = new Vector3(0, -1.05f, 0);
		c.sightPointA = Make("SightA", z.transform).transform;
		// Sight points to the left, from 0.5 to 1.2 units ahead, because the zombie walks left.
		c.sightPointA.localPosition = new Vector3(-0.5f, 0, 0);
		c.sightPointB = Make("SightB", z.transform).transform;
		c.sightPointB.localPosition = new Vector3(-1.2f, 0.5f, 0);
		// The hit box is a child tagged Zombie on layer 10, the layer that the plants'
		// whatIsZombie mask selects.
		c.boxCol = Make("BoxCol", z.transform, "Zombie");
		c.boxCol.layer = 10;
		c.boxCol.AddComponent<BoxCollider2D>().isTrigger = true;
		// Each part goes into the public field of the same name by reflection; a name that does
		// not match a ZombiesControl field makes GetField return null and SetValue throw.
		foreach (string part in new[] { "head", "body", "armLeft", "armRight", "handLeft", "handRight", "legLeft", "legRight", "footLeft", "footRight", "item", "effectStun", "effectStupid", "toilet", "render" }) {
			typeof(ZombiesControl).GetField(part).SetValue(c, Sprite(part, z.transform));
		}
		c.head.AddComponent<Animation>();
		// The toilet starts hidden; the lose test expects it shown on the carrying zombie.
		c.toilet.SetActive(false);
		c.healthBar = Make("HealthBar", z.transform);
		c.healthBar.AddComponent<Image>();
		c.itemFall = Prefab("ItemFall");
		c.headFall = Prefab("HeadFall");
		c.headFall.AddComponent<Rigidbody2D>();
		return z;
	}

	/// <summary>
	/// stage defaults to 1; the weather tests pass 9 and 10.
	/// </summary>
	protected void Battle(int stage = 1) {
		GlobalControl global = MainScene.BuildGlobal();
		global.mainStage = stage;
		global.IDTutorial = 51;
		// Slot 0 gets plant 0, with a 2 s cooldown and 2 stars.
		global.ListSlotIsChosing[0] = 0;
		global.ListPlantCooldown[0] = 2;
		global.ListStarOfPlant[0] = 2;

		GameObject camera = Make("MainCamera", null, "MainCamera");
		camera.transform.position = new Vector3(0, -16, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<DragCameraControl>();
		GameObject ground = Make("Ground", null, "Ground");
		ground.layer = 8;
		ground.transform.position = new Vector3(0, -19, 0);
		// The ground is 60 wide, and its top at y -18 lies under everything placed at -17.
		ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);
		GameObject[] doors = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			doors[i] = Make("Door" + (i + 1));
			// Doors stand at x -9, at heights -17, -13 and -9; only the first one, on the zombies'
			// row, gets a trigger.
			doors[i].transform.position = new Vector3(-9, -17 + 4 * i, 0);
			doors[i].AddComponent<Animator>();
		}
		doors[0].AddComponent<BoxCollider2D>().isTrigger = true;

		GameObject player = Make("Gardener", null, "Player");
		player.transform.position = new Vector3(-3, -17, 0);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 2);
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		gardener = player.AddComponent<MainCharControl>();
		gardener.maxSpeed = 2;
		gardener.timeDig = 1;
		gardener.timeWater = 1;
		gardener.Door1 = doors[0];
		gardener.Door2 = doors[1];
		gardener.Door3 = doors[2];
		gardener.render = Make("Render", player.transform);
		gardener.Sight = Make("Sight", player.transform);
		gardener.Sight.AddComponent<BoxCollider2D>().isTrigger = true;
		gardener.Sight.AddComponent<SightPlayerControl>();
		// Same reflection rule as for the zombie parts: each name must match a MainCharControl
		// field.
		foreach (string part in new[] { "leftFoot", "leftHand", "rightFoot", "rightHand", "leftShoes", "rightShoes", "leftGloves", "rightGloves", "hat", "glasses", "goldShovel", "srinkler" }) {
			typeof(MainCharControl).GetField(part).SetValue(gardener, Sprite(part, player.transform));
		}
		gardener.spawnPoint = Make("SpawnPoint", player.transform).transform;

		GameObject group = Make("GroupPot", null, "GroupPot");
		PotGroupControl pots = group.AddComponent<PotGroupControl>();
		GameObject potObject = Make("Pot", group.transform, "Pot");
		potObject.AddComponent<RectTransform>();
		potObject.transform.position = new Vector3(0, -17, 0);
		potObject.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 2);
		potObject.GetComponent<BoxCollider2D>().isTrigger = true;
		potObject.AddComponent<Animation>();
		pot = potObject.AddComponent<PotsControl>();
		// The icons start inactive; the watering test expects IconWater to show once a grown
		// plant's pot is chosen.
		foreach (string icon in new[] { "IconCancel", "IconRun", "IconDig", "IconWater" }) {
			GameObject i = Make(icon, potObject.transform);
			i.AddComponent<Animator>();
			i.SetActive(false);
			typeof(PotsControl).GetField(icon).SetValue(pot, i);
		}
		pot.Seeds = Prefab("Seeds");
		pots.ListPot.Add(potObject);
		// Forty-eight shooting plants with ids 0 to 47, so a plant id indexes its prefab; the 48
		// that tests expect in emptied slots is one past the last id.
		for (int i = 0; i < 48; i++) pots.ListPlant.Add(ShootingPlant(i));
		for (int i = 0; i < 5; i++) pots.ListStar.Add(new Sprite { name = "Star" + i });

		GameObject portalObject = Make("Portal", null, "Portal");
		portalObject.transform.position = new Vector3(10, -17, 0);
		portal = portalObject.AddComponent<CreateZombie>();
		// First zombie after 12 and then 4 between zombies; tests override these or switch the
		// portal off.
		portal.timeFirstZombie = 12;
		portal.timeBetweenZombie = 4;
		// The slots are filled by index, so listZombiePrefab must already hold at least 18
		// entries.
		for (int i = 0; i < 18; i++) portal.listZombiePrefab[i] = Zombie("Zombie" + i);

		GameObject stage1 = Make("CanvasStage", null, "Canvas");
		stage1.AddComponent<AudioSource>();
		foreach (string part in new[] { "MyPlant", "PanelMyFruit", "Menu", "WaterBar" }) Make(part, stage1.transform);
		canvas = stage1.AddComponent<CanvasControl>();
		LoseGameControl lose = stage1.AddComponent<LoseGameControl>();
		// The lose control stays disabled until a loss; the lose test waits for it to become
		// enabled.
		lose.enabled = false;
		lose.zombiePrefab = Zombie("ZombieCarrying");
		Fill(lose);
		lose.loseBoard.SetActive(false);
		canvas.groupPot = group;
		canvas.maxWater = 50;
		canvas.curWater = 50;
		for (int i = 0; i < 37; i++) canvas.listAward.Add(1);
		// Eight plant cards start inactive, and each card's cooldown text is the first Text found
		// under its element.
		for (int i = 0; i < 8; i++) {
			GameObject button = Element("Card" + i, stage1.transform);
			PlantCardInStageControl c = button.AddComponent<PlantCardInStageControl>();
			c.STT = i;
			c.panel = Make("Panel", button.transform);
			c.panel.AddComponent<Image>();
			button.SetActive(false);
			canvas.listButtonPlantBoard.Add(button);
			canvas.listTextPlantCooldown.Add(button.GetComponentInChildren<Text>());
		}
		// card is card 0, the one for the slot that holds plant 0.
		card = canvas.listButtonPlantBoard[0].GetComponent<PlantCardInStageControl>();
		for (int i = 0; i < 5; i++) {
			GameObject button = Element("Fruit" + i, stage1.transform);
			button.AddComponent<FruitCardControl>();
			canvas.listButtonFruitBoard.Add(button);
			canvas.listTextFruitCount.Add(button.GetComponentInChildren<Text>());
			canvas.listBoolButtonOn.Add(false);
		}
		// Thirteen fruit kinds, all with a count of 0 except fruit 0, which gets 2 on the next
		// lines after the loop.
		for (int i = 0; i < 13; i++) {
			canvas.listFruitCount.Add(0);
			canvas.listSpriteFruit.Add(new Sprite());
			GameObject fruit = Prefab("FruitBullet" + i);
			fruit.AddComponent<Rigidbody2D>().gravityScale = 0;
			canvas.listFruitBullet.Add(fruit);
		}
		canvas.listFruitCount[0] = 2;
		canvas.fireworks = Prefab("Fireworks");
		canvas.flare = Prefab("Flare");
		canvas.boxAward = Prefab("BoxAward");
		canvas.addWater = Prefab("AddWater");
		canvas.addShockWave = Prefab("ShockWave");
		Fill(canvas);
		// These boards are hidden after Fill; tests check later that the win board and the zombie
		// icon turn on.
		foreach (GameObject hidden in new[] { canvas.winBoard, canvas.menuBoard, canvas.quitBoard, canvas.mainPanel, canvas.iconZombieAppear }) hidden.SetActive(false);

		BackGroundStageControl background = Make("BackGround").AddComponent<BackGroundStageControl>();
		Fill(background);
		// DarkControl is added while the overlay is inactive; the wind test later finds it with
		// lvDark 4.
		background.dark.AddComponent<DarkControl>();
		background.dark.SetActive(false);
	}

	/// <summary>The player plants the card's plant into the pot: pick the card, choose the pot, the gardener walks there and plants.</summary>
	protected void PlantIntoThePot() {
		// Waits up to 5 s for card 0's button to come back from the 2 s cooldown set in Battle.
		Assert(Engine.RunUntil(() => canvas.listButtonPlantBoard[0].GetComponent<Button>().enabled, 5), "the card cools down");
		card.PickPlantInStage();
		pot.ChoosePot();
		// Picking the card and then the pot sends the gardener off, and the planting is done when
		// pot.planted turns true, within 10 s.
		Assert(Engine.RunUntil(() => pot.planted, 10), "the gardener walks to the pot and plants");
	}

	/// <summary>
	/// Private, so in deriving classes Assert still resolves to the Xunit class; here the class is
	/// named in full because Xunit is not imported.
	/// </summary>
	static void Assert(bool condition, string what) { Xunit.Assert.True(condition, what); }
}
