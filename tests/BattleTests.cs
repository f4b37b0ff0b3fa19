/*
 * Plays whole battle scenarios on the scene from BattleScene: planting and winning a stage,
 * throwing fruit and watering under the pause menu, losing when a zombie reaches the house, and a
 * mini rocket landing on its target. Each test calls Battle, then changes the portal's timing or
 * switches it off, and drives the canvas, pot, card and camera controls while Engine advances
 * time. Results are read from the controls, from Global and, for scene changes, from
 * Engine.LoadedScenes and the save file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J5 and J6: a battle stage played to a win, and lost when a zombie gets into the house.</summary>
public class BattleTests : BattleScene {
	[Fact]
	public void APlantedPlantShootsTheStagesZombiesAndTheStageIsWon() {
		Battle();
		// Moving the first zombie to 20 s leaves time to plant before it comes.
		portal.timeFirstZombie = 20;
		Engine.Run(3);
		PlantIntoThePot();
		PlantsControl plant = pot.GetComponentInChildren<PlantsControl>();
		// The pot gets plant 0, the plant in slot 0, and it is still growing.
		Assert.Equal(0, plant.IDPlant);
		Assert.True(plant.growing);

		Assert.True(Engine.RunUntil(() => Object.FindObjectsOfType<ZombiesControl>().Length > 0, 15), "the first zombie comes out of the portal");
		ZombiesControl first = Object.FindObjectsOfType<ZombiesControl>()[0];
		// Spawned zombies are parented to the portal.
		Assert.Same(portal.transform, first.transform.parent);
		Assert.Equal(1, Global.zombieUnlock);
		Assert.Equal("Normal Zombie", canvas.nameZombie.text);
		Assert.True(canvas.iconZombieAppear.activeSelf);

		Assert.True(Engine.RunUntil(() => canvas.isWinning, 40), "the plant kills both zombies and the stage is won");
		Assert.False(plant.growing);
		Assert.False(GameObject.Find("Door1").GetComponent<Animator>().GetBool("Opening"));
		// Winning stage 1 gives one award, unlocks plant 1 as the new plant, moves mainStage to 2
		// and resets slot 0 to 48.
		Assert.Equal(1, Global.award);
		Assert.True(Global.ListPlantUnlock[1]);
		Assert.Equal(1, Global.IDNewPlant);
		Assert.Equal(2, Global.mainStage);
		Assert.Equal(48, Global.ListSlotIsChosing[0]);
		// The reward is shown as a Plant1 clone, which rises more than a unit within 2.5 s.
		GameObject trophy = GameObject.Find("Plant1(Clone)");
		float y = trophy.transform.position.y;
		Engine.Run(2.5f);
		Assert.True(canvas.winBoard.activeSelf);
		Assert.True(trophy.transform.position.y > y + 1, "the reward rises with the camera");

		canvas.NextStage();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "ChoosePlant" }, Engine.LoadedScenes);
		// NextStage also saves, and the save file holds mainStage 2.
		Assert.Contains("\"mainStage\":2", File.ReadAllText(SaveFile));
	}

	[Fact]
	public void FruitIsThrownThePotIsWateredToAStarAndThePauseMenuStopsTime() {
		Battle();
		portal.enabled = false;
		Engine.Run(3);
		// Fruit 0 starts with the count of 2 that Battle set.
		Assert.Equal("2", canvas.listTextFruitCount[0].text);
		canvas.listButtonFruitBoard[0].GetComponent<FruitCardControl>().PickFruit();
		Engine.Run(0.5f);
		Assert.Equal(1, canvas.listFruitCount[0]);
		Assert.Equal("1", canvas.listTextFruitCount[0].text);
		GameObject thrown = GameObject.Find("FruitBullet0(Clone)");
		// The thrown copy moves forward, with a positive x velocity.
		Assert.True(thrown.GetComponent<Rigidbody2D>().velocity.x > 0);

		PlantIntoThePot();
		PlantsControl plant = pot.GetComponentInChildren<PlantsControl>();
		// 11 s covers the plant's 10 s of growth, so choosing the pot then offers watering.
		Engine.Run(11);
		pot.ChoosePot();
		Assert.True(pot.IconWater.activeSelf);
		pot.Water();
		Assert.True(Engine.RunUntil(() => plant.star == 1, 10), "the gardener waters the plant up a star");
		// One star adds the upgrade amount of 10 to the base damage of 50.
		Assert.Equal(60, plant.plantDamage);
		Assert.True(canvas.curWater < 50);

		// With the menu open, the water level stays the same for 2 s; after BackToGame it rises
		// again.
		canvas.OpenMenu();
		float water = canvas.curWater;
		Engine.Run(2);
		Assert.Equal(water, canvas.curWater);
		canvas.BackToGame();
		Engine.Run(2);
		Assert.True(canvas.curWater > water);
	}

	[Fact]
	public void AZombieAtTheDoorLosesTheStageAndZombiesCarryTheHouseOut() {
		Battle();
		portal.timeBetweenZombie = 0.5f; // close together: the last one in is gone before the portal
		// A 2 by 4 trigger tagged StopScare at x -6, between the gardener at -3 and the doors at
		// -9.
		GameObject stopScare = Make("StopScare", null, "StopScare");
		stopScare.transform.position = new Vector3(-6, -17, 0);
		stopScare.AddComponent<BoxCollider2D>().size = new Vector2(2, 4);
		stopScare.GetComponent<BoxCollider2D>().isTrigger = true;
		// 13 s passes the first zombie's 12 s.
		Engine.Run(13);
		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
		DragCameraControl drag = camera.GetComponent<DragCameraControl>();
		// From x 0, Drag(2) moves the camera to -2, so it moves by minus the amount; Drag(-20)
		// would take it to 20 but stops at maxX.
		drag.Drag(2);
		Assert.Equal(-2, camera.transform.position.x, 3);
		drag.Drag(-20);
		Assert.Equal(drag.maxX, camera.transform.position.x, 3);
		drag.Drag(8);
		ZombiesControl zombie = Object.FindObjectsOfType<ZombiesControl>()[0];
		Assert.True(Engine.RunUntil(() => canvas.GetComponent<LoseGameControl>().enabled, 20), "the zombie walks into the house");
		Assert.True(zombie.openedDoor);
		Assert.False(gardener.gameObject.activeSelf);
		Assert.Same(zombie.gameObject, drag.posNewZombie);
		float x = camera.transform.position.x;
		drag.Drag(2);
		// Once the zombie is in, dragging no longer moves the camera.
		Assert.Equal(x, camera.transform.position.x);
		Engine.Run(2);
		Assert.True(camera.transform.position.x < -3, "the camera goes to the door");

		LoseGameControl lose = canvas.GetComponent<LoseGameControl>();
		Assert.True(Engine.RunUntil(() => lose.loseBoard.activeSelf, 8), "the lose board shows");
		// After the loss the portal is gone and every portal zombie has been removed; only the
		// carrying zombie appears afterwards.
		Assert.Null(GameObject.FindGameObjectWithTag("Portal"));
		Assert.Empty(Object.FindObjectsOfType<ZombiesControl>());
		Assert.True(Engine.RunUntil(() => GameObject.Find("ZombieCarrying(Clone)") != null, 3), "a zombie carries an item out");
		Assert.True(GameObject.Find("ZombieCarrying(Clone)").GetComponent<ZombiesControl>().toilet.activeSelf);
		Assert.NotEqual("", lose.listTextCount[0].text);
		// A loss leaves mainStage at 1.
		Assert.Equal(1, Global.mainStage);
		Assert.False(canvas.winBoard.activeSelf);

		// Retry reloads the same stage scene.
		lose.Retry();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "MainStage1Floor" }, Engine.LoadedScenes);
	}

	[Fact]
	public void AMiniRocketFallsOnTheSpotItAimedAt() {
		Battle();
		portal.enabled = false;
		GameObject plant = Make("RocketPlant");
		plant.transform.position = new Vector3(-2, -17, 0);
		plant.AddComponent<Animator>();
		PlantsControl control = plant.AddComponent<PlantsControl>();
		control.growing = false;
		// The plant is built by hand, set to attacking with growth off, so it fires without going
		// through the pot.
		control.isAttacking = true;
		RocketControl rockets = plant.AddComponent<RocketControl>();
		rockets.cooldownAttack = 30;
		rockets.spawnPoint = plant.transform;
		rockets.posAttack = Make("PosAttack").transform;
		// The target is at x 6, y -17.5.
		rockets.posAttack.position = new Vector3(6, -17.5f, 0);
		rockets.coordinate = Engine.Prefab(Make("Coordinate"));
		rockets.bulletPrefab = Engine.Prefab(Make("MiniRocket"));
		rockets.bulletPrefab.AddComponent<Rigidbody2D>().gravityScale = 0;
		rockets.bulletPrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		rockets.bulletPrefab.AddComponent<RocketMiniControl>().explosivePrefab = Engine.Prefab(Make("Explosion"));
		Assert.True(Engine.RunUntil(() => GameObject.Find("MiniRocket(Clone)") != null, 1));
		RocketMiniControl rocket = GameObject.Find("MiniRocket(Clone)").GetComponent<RocketMiniControl>();
		// The rocket turns to falling above the target's x, at a height between -8 and -7, about
		// ten units over the ground.
		Assert.True(Engine.RunUntil(() => rocket.fall, 4));
		Assert.Equal(6, rocket.transform.position.x, 1);
		Assert.InRange(rocket.transform.position.y, -8f, -7f);
		Assert.True(Engine.RunUntil(() => GameObject.Find("Explosion(Clone)") != null, 5), "the rocket drops and explodes on the ground");
		Vector3 hit = GameObject.Find("Explosion(Clone)").transform.position;
		Assert.Equal(6, hit.x, 1);
		// The explosion sits near the top of the ground at -18.
		Assert.InRange(hit.y, -18.5f, -17.5f);
	}
}
