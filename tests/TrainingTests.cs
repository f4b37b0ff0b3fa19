/*
 * Builds the Training scene by hand around one plant and the stage-1 target, with a hook for extra
 * stage objects, and plays it in simulated time. The first test shoots until a target scores, then
 * pauses and resumes. It then waits for time out and checks that only the part of the win bonus
 * not received before is paid and saved. The other two tests build stage 5's shooting enemies. In
 * one, the ice cream skill freezes the enemy that fired until the ice wears off; in the other, the
 * cactus hitbox knocks an enemy bullet away and survives the hit.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J11: a training stage (stage 1: shoot straight at targets coming down), as the scene Training joins it.</summary>
public class TrainingTests : BattleScene {
	/// <summary>The scene Training; the stage's own objects go in before the blanks.</summary>
	CanvasTrainingStageControl Training(int stage = 1, int plant = 0, System.Action<CanvasTrainingStageControl> stageObjects = null) {
		GlobalControl global = MainScene.BuildGlobal();
		// The tutorial is done and the plant and stage are set as the picker leaves them. One
		// bonus point is already received in slot 0, and the first test expects that point to be
		// kept back from the payout.
		global.IDTutorial = 33;
		global.IDPlantTraining = plant;
		global.IDTrainingStage = stage;
		global.ListBonusReceived[0] = 1;
		global.gold = 1000;
		Make("MainCamera", null, "MainCamera").AddComponent<Camera>();
		GameObject ground = Make("Ground", null, "Ground");
		ground.transform.position = new Vector3(0, -18, 0);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);

		GameObject canvasObject = Make("CanvasTraining", null, "Canvas");
		canvasObject.AddComponent<AudioSource>();
		CanvasTrainingStageControl training = canvasObject.AddComponent<CanvasTrainingStageControl>();
		training.box = Make("Box");
		training.box.transform.position = new Vector3(-8, -15.5f, 0);
		training.posPlantA = training.box.transform;
		training.layerZombie = Make("LayerZombie", training.box.transform);
		training.layerZombie.transform.localPosition = new Vector3(1, 0, 0);
		// The zombie trigger sits on layer 10 under the plant's box and starts inactive.
		training.layerZombie.layer = 10;
		training.layerZombie.AddComponent<BoxCollider2D>().isTrigger = true;
		training.layerZombie.SetActive(false);
		training.pot = Engine.Prefab(Make("Pot"));
		training.listPlant[plant] = ShootingPlant(plant);
		GameObject target = Engine.Prefab(Make("TargetA", null, "Target"));
		target.AddComponent<BoxCollider2D>().isTrigger = true;
		target.AddComponent<Animation>();
		TargetTraningControl control = target.AddComponent<TargetTraningControl>();
		control.spriteTarget = Make("Sprite", target.transform);
		control.spriteTarget.AddComponent<SpriteRenderer>();
		control.effectStun = Make("Stun", target.transform);
		control.effectStupid = Make("Stupid", target.transform);
		training.targetA = target;
		training.listShootBar[0] = Element("ShootBar", canvasObject.transform);
		training.listShootBar[0].tag = "Player";
		training.listShootBar[0].SetActive(false);
		training.textPaintedSkill = Engine.Prefab(Element("Painted"));
		training.startBoard = Make("StartBoard", canvasObject.transform);
		training.startBoard.AddComponent<Animation>();
		// Stage objects go in before Fill, so Fill keeps them and only adds placeholders for what
		// is still null.
		if (stageObjects != null) stageObjects(training);
		Fill(training);
		// Fill creates these boards as active elements, so they are hidden to match the scene's
		// start.
		foreach (GameObject hidden in new[] { training.endBoard, training.menuBoard, training.quitBoard, training.panel, training.panelSkill }) hidden.SetActive(false);
		Fill(Make("BackGround").AddComponent<BackGroundTrainingControl>());
		return training;
	}

	[Fact]
	public void ShotsScoreUntilTimeOutAndOnlyTheNewBonusIsPaid() {
		CanvasTrainingStageControl training = Training();
		GlobalControl global = Global;
		Engine.Step();
		Assert.True(training.startBoard.activeSelf);
		Assert.Equal("0 / 50", training.score.text);
		training.HideStartBoard();
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("StartBoard"));
		Assert.Equal("Time: 98", training.time.text);

		training.PlantMoveUp(true);
		Engine.Run(0.5f);
		training.PlantMoveUp(false);
		// Half a second of moving up takes the box from y = -15.5 to about -14.8, checked to one
		// decimal.
		Assert.Equal(-14.8f, training.box.transform.position.y, 1);

		AttackForwardControl plant = GameObject.Find("Plant0(Clone)").GetComponent<AttackForwardControl>();
		// At most 20 shots are tried, and the loop stops at the first one that scores.
		for (int shot = 0; shot < 20 && training.curScore == 0; shot++) {
			// Each shot waits up to 3 s for the shoot button to be enabled again.
			Assert.True(Engine.RunUntil(() => training.buttonShoot.enabled, 3));
			training.HoldEnter();
			Engine.Run(0.2f);
			training.HoldExit();
			// Releasing the hold disables the shoot button, and the bullet speed depends on the
			// hold.
			Assert.False(training.buttonShoot.enabled);
			Assert.InRange(plant.vBullet, 37 + 150, 37 + 210);
		}
		Assert.True(training.curScore > 0, "a target shot down scores its endurance");

		training.OpenMenu();
		Engine.Run(2);
		// While the menu is open, time is stopped, so deltaTime is 0 and the clock text does not
		// change.
		Assert.Equal(0, Time.deltaTime);
		string paused = training.time.text;
		training.BackToGame();
		Engine.Run(1);
		Assert.NotEqual(paused, training.time.text);

		Assert.True(Engine.RunUntil(() => training.endBoard.activeSelf, 100), "the stage ends at time out");
		// Eight more seconds pass at the end board before the bonus values are read.
		Engine.Run(8);
		int bonus = training.bonusReceivedWhenWin;
		Assert.True(bonus > 1);
		// Slot 0 already holds 1, so one less is claimable: a win bonus of 40 would pay 39 and
		// leave gold at 1039.
		Assert.Equal(bonus - 1, training.bonusCanReceive);
		training.NextGame();
		Engine.Run(0.5f);
		Assert.Equal(1000 + bonus - 1, global.gold);
		Assert.Equal(bonus, global.ListBonusReceived[0]);
		// Stage 1's results go to index 0 of the per-stage lists.
		Assert.Equal((int)training.curScore, global.ListHighScoreTrainingStage[0]);
		Assert.Equal(new[] { "ChoosePlantTraining" }, Engine.LoadedScenes);
		Assert.True(File.Exists(SaveFile));
	}

	/// <summary>Stage 5's enemies on their boxes, each shooting a bullet at the plant's box that they see.</summary>
	static void Enemies(CanvasTrainingStageControl t) {
		// The plant's box gets a collider on layer 9, which the enemies target.
		t.box.layer = 9;
		t.box.AddComponent<BoxCollider2D>();
		for (int i = 0; i < 5; i++) {
			t.listBoxEnemy[i] = Make("BoxEnemy" + i);
			// Five 2 × 2 enemy boxes on layer 8 are stacked at x = 4 and y = -17, -15, -13, -11
			// and -9.
			t.listBoxEnemy[i].transform.position = new Vector3(4, -17 + 2 * i, 0);
			t.listBoxEnemy[i].layer = 8;
			t.listBoxEnemy[i].AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		}
		t.shitZombie = Zombie("ShitZombie");
		// Sight point B is placed 14 units left of and 4 below the zombie, toward the plant's
		// side.
		t.shitZombie.GetComponent<ZombiesControl>().sightPointB.localPosition = new Vector3(-14, -4, 0);
		ZombieAttackBoundControl shooter = t.shitZombie.AddComponent<ZombieAttackBoundControl>();
		shooter.spawnPoint = t.shitZombie.GetComponent<ZombiesControl>().sightPointA;
		shooter.minX = shooter.maxX = 50;
		t.shitBullet = Engine.Prefab(Make("ShitBullet", null, "BulletZombie"));
		// The bullet flies without gravity and hits through a trigger collider.
		t.shitBullet.AddComponent<Rigidbody2D>().gravityScale = 0;
		t.shitBullet.AddComponent<CircleCollider2D>().isTrigger = true;
		t.shitBullet.AddComponent<Animator>();
		t.shitBullet.AddComponent<ZombieBulletTrainingControl>();
	}

	[Fact]
	public void TheIceCreamSkillFreezesAnEnemyOfStageFiveThatMovesAgainWhenTheIceWearsOff() {
		CanvasTrainingStageControl training = Training(5, 26, t => {
			GameObject ice = Engine.Prefab(Make("IceArea"));
			ice.AddComponent<BoxCollider2D>().size = new Vector2(40, 10);
			ice.GetComponent<BoxCollider2D>().isTrigger = true;
			ice.AddComponent<AudioSource>();
			ice.AddComponent<AddIceControl>().icePrefab = Engine.Prefab(Make("Ice"));
			t.listPlant[26].AddComponent<IceCreamControl>().iceArea = ice;
			Enemies(t);
		});
		Engine.Step();
		training.HideStartBoard();
		Assert.True(Engine.RunUntil(() => Object.FindObjectsOfType<ZombieBulletTrainingControl>().Length > 0, 8), "an enemy shoots back");
		// The bullet's parent chain leads to the enemy that fired it, which is the one the skill
		// must freeze.
		ZombiesControl enemy = Object.FindObjectsOfType<ZombieBulletTrainingControl>()[0].GetComponentInParent<ZombiesControl>();
		training.UseSkill();
		Engine.Run(0.5f);
		// A frozen enemy's Animator runs at speed 0; 15 s later the ice has worn off and speed is
		// back to 1.
		Assert.True(enemy.isFreezing);
		Assert.Equal(0, enemy.GetComponent<Animator>().speed);
		Engine.Run(15);
		Assert.False(enemy.isFreezing);
		Assert.Equal(1, enemy.GetComponent<Animator>().speed);
	}

	[Fact]
	public void TheCactusKnocksAnEnemyBulletAwayAndKeepsItsHitbox() {
		CanvasTrainingStageControl training = Training(5, 5, t => {
			Enemies(t);
			GameObject hitbox = Make("CactusHit", t.listPlant[5].transform);
			hitbox.transform.localPosition = new Vector3(2, 0, 0);
			hitbox.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
			hitbox.GetComponent<BoxCollider2D>().isTrigger = true;
			CactusDamageControl cactus = hitbox.AddComponent<CactusDamageControl>();
			cactus.smoke = Engine.Prefab(Make("Smoke"));
			cactus.bloodZombie = Engine.Prefab(Make("Blood"));
		});
		Engine.Step();
		training.HideStartBoard();
		Assert.True(Engine.RunUntil(() => GameObject.Find("Smoke(Clone)") != null, 10), "an enemy bullet reaches the cactus");
		// The knocked bullet is the one whose collider has been turned off.
		ZombieBulletTrainingControl bullet = System.Array.Find(Object.FindObjectsOfType<ZombieBulletTrainingControl>(), b => !b.GetComponent<CircleCollider2D>().enabled);
		Engine.Run(1);
		// Assert.False passes on a Unity object once it has been destroyed.
		Assert.False(bullet, "the knocked bullet is gone");
		// The hit leaves the cactus hitbox itself in place.
		Assert.NotNull(GameObject.Find("CactusHit"));
	}
}
