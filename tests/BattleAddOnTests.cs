/*
 * Checks the add-ons of a battle: an ice-cream plant that freezes nearby zombies when it dies, a
 * gourd shield that absorbs weapon hits, an accessory that falls off a zombie, rain splashes and
 * wind with lightning. Each test builds the scene with the inherited Battle, usually switches the
 * portal off, and places its own zombies with ZombieAt. Engine.Run and Engine.Step advance time
 * between actions and asserts, so the order of setup, stepping and checking matters.
 */
using UnityEngine;
using Xunit;

/// <summary>The battle's add-ons: plant skills, zombie parts and weather, in the battle scene.</summary>
public class BattleAddOnTests : BattleScene {
	/// <summary>
	/// Spawns a copy of the first zombie prefab at height -17, the row of the pot and the portal,
	/// and parents it to the portal the way the portal's own spawns are parented; x sets its
	/// distance from the pot at x 0.
	/// </summary>
	ZombiesControl ZombieAt(float x) {
		GameObject z = (GameObject)Object.Instantiate(portal.listZombiePrefab[0], new Vector3(x, -17, 0), Quaternion.identity);
		z.transform.SetParent(portal.transform);
		return z.GetComponent<ZombiesControl>();
	}

	[Fact]
	public void AnIceCreamPlantThatDiesFreezesTheZombiesNearIt() {
		Battle();
		// With the portal disabled, the only zombies in the test are the ones it places itself.
		portal.enabled = false;
		// The ice parts are added to this prefab before it is instantiated, so the copy placed in
		// the pot carries them.
		GameObject prefab = ShootingPlant(26);
		GameObject ice = Engine.Prefab(Make("IceArea"));
		// The trigger is 6 wide; with the plant at the pot's x of 0, the zombie at x 2 is expected
		// inside it and the zombie at x 9 outside.
		ice.AddComponent<BoxCollider2D>().size = new Vector2(6, 2);
		ice.GetComponent<BoxCollider2D>().isTrigger = true;
		ice.AddComponent<AudioSource>();
		ice.AddComponent<AddIceControl>().icePrefab = Engine.Prefab(Make("Ice"));
		prefab.AddComponent<IceCreamControl>().iceArea = ice;
		GameObject plant = (GameObject)Object.Instantiate(prefab, pot.transform.position, Quaternion.identity);
		plant.transform.SetParent(pot.transform);
		// Growing is turned off so the plant skips the 10 s of growth that ShootingPlant gives it.
		plant.GetComponent<PlantsControl>().growing = false;
		ZombiesControl near = ZombieAt(2), far = ZombieAt(9);
		// Half a second with the plant still alive shows that the zombie is not frozen before the
		// plant dies.
		Engine.Run(0.5f);
		Assert.False(near.isFreezing);
		// 1000 damage is far above the maxHealth of 100 that ShootingPlant sets, so the plant dies
		// at once.
		plant.SendMessage("ApplyDamage", 1000);
		Engine.Run(0.5f);
		Assert.False(plant);
		Assert.True(near.isFreezing);
		Assert.False(far.isFreezing);
		// The freeze also shows in the hit box's tag, which Zombie sets to "Zombie".
		Assert.Equal("ZombieFreeze", near.boxCol.tag);
	}

	[Fact]
	public void TheGourdShieldTakesTheBlowsUntilItBreaks() {
		Battle();
		portal.enabled = false;
		GameObject plant = Make("Plant33");
		plant.transform.position = new Vector3(0, -17, 0);
		PlantsControl control = plant.AddComponent<PlantsControl>();
		control.growing = false;
		// Entry 0 pairs kind 4 with amount 50, and AddIndexLvUp(0) applies it: the shield's
		// maxHealth goes from 300 to 350.
		control.kindIndex.Add(4);
		control.addIndex.Add(50);
		GameObject gourd = Make("Cucurbit", plant.transform, "Plant");
		gourd.AddComponent<BoxCollider2D>().isTrigger = true;
		CucurbitDefendControl shield = gourd.AddComponent<CucurbitDefendControl>();
		shield.curHealth = shield.maxHealth = 300;
		control.AddIndexLvUp(0);
		Assert.Equal(350, shield.maxHealth);

		ZombiesControl zombie = ZombieAt(6);
		// The first 200 hit leaves 150, so curHealth also rose to 350 with the level-up; a second
		// 200 hit goes past zero.
		zombie.zombieDamage = 200;
		GameObject weapon = Make("Weapon", zombie.transform);
		weapon.AddComponent<BoxCollider2D>().isTrigger = true;
		weapon.AddComponent<WeaponZombieControl>().bloodPlant = Engine.Prefab(Make("Blood"));
		// The weapon is off while the zombie is moved onto the plant and is then switched on, so
		// its trigger starts a new overlap with the gourd and counts as one hit.
		weapon.SetActive(false);
		zombie.transform.position = new Vector3(0, -17, 0);
		weapon.SetActive(true);
		Engine.Step();
		Assert.Equal(150, shield.curHealth);
		Assert.True(gourd);
		// Switching the weapon off for a step and on again makes a second, separate overlap and so
		// a second hit.
		weapon.SetActive(false);
		Engine.Step();
		weapon.SetActive(true);
		Engine.Step();
		Assert.False(gourd);
	}

	[Fact]
	public void ABrokenAccessoryFallsAwayAndLaterDamageHurtsTheZombie() {
		Battle();
		portal.enabled = false;
		ZombiesControl zombie = ZombieAt(6);
		GameObject hat = Make("Hat", zombie.transform);
		hat.AddComponent<SpriteRenderer>();
		hat.AddComponent<Rigidbody2D>().isKinematic = true;
		hat.AddComponent<FallHandControl>().enabled = false;
		zombie.accessories = hat;
		// The 70 damage is more than the accessory's 60, yet the zombie keeps its full 100, so the
		// excess does not pass through; once the hat is gone, 30 damage takes it from 100 to 70.
		zombie.maxAccessHealth = 60;
		Engine.Step();
		zombie.SendMessage("SendDamage", 70);
		Assert.Equal(100, zombie.curHealth);
		Engine.Step();
		Assert.False(hat);
		// The hat object itself is destroyed, and a separate clone named Hat(Clone) does the
		// falling.
		GameObject fallen = GameObject.Find("Hat(Clone)");
		float y = fallen.transform.position.y;
		// After 1 s the clone has dropped more than a unit and faded below 0.6 alpha; 1.5 s later
		// it has been destroyed.
		Engine.Run(1);
		Assert.True(fallen.transform.position.y < y - 1, "the part falls");
		Assert.True(fallen.GetComponent<SpriteRenderer>().color.a < 0.6f);
		Engine.Run(1.5f);
		Assert.False(fallen);
		zombie.SendMessage("SendDamage", 30);
		Assert.Equal(70, zombie.curHealth);
	}

	[Fact]
	public void TheRainSplashesEveryThirdOfASecondAndSwingsToEachNewDirection() {
		Battle(10);
		portal.enabled = false;
		GameObject weather = GameObject.Find("BackGround").GetComponent<BackGroundStageControl>().rain;
		weather.SetActive(false);
		weather.AddComponent<AudioSource>().enabled = false;
		RainControl rain = weather.AddComponent<RainControl>();
		rain.rainExplosion = Engine.Prefab(Make("Splash"));
		rain.rainExplosion.AddComponent<SpriteRenderer>();
		Fill(rain);
		// Counts splash copies by name among all SpriteRenderers in the scene, which is why the
		// splash prefab gets one.
		System.Func<int> splashes = () => System.Array.FindAll(Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "Splash(Clone)").Length;
		// Counting once after a 3 s warm-up and again 3 s later measures only the splashes made in
		// that window; 27 to 30 are accepted.
		Engine.Run(3);
		int before = splashes();
		Engine.Run(3);
		Assert.InRange(splashes() - before, 27, 30);
		// The 10 further seconds leave time for the rain to pick a new direction and swing to it.
		Engine.Run(10);
		Assert.Equal(-3, rain.rotateZ, 0); // the seed's first new direction is -3
	}

	[Fact]
	public void TheWindBlowsTheFogAwayAndLightningBlindsByItsLevel() {
		Battle(9);
		portal.enabled = false;
		GameObject fog = Make("DustStorm", null, "DustStorm");
		fog.transform.position = new Vector3(4, -16, 0);
		fog.AddComponent<BoxCollider2D>().isTrigger = true;
		fog.AddComponent<DustStormControl>();
		// The fog runs for 1 s with no wind in the scene.
		Engine.Run(1);
		// The wind gets a 2 by 10 box, and the next line moves it onto the fog at x 4.
		Make("Wind").AddComponent<WindControl>().gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 10);
		GameObject.Find("Wind").transform.position = new Vector3(4, -16, 0);
		Engine.Run(3.5f);
		// In 3.5 s the fog moves from x 4 to about 13, roughly 2.6 units per second.
		Assert.InRange(fog.transform.position.x, 12.5f, 13.5f);

		// This is the dark overlay that Battle put on the background; on stage 9 its level is 4.
		GameObject dark = Object.FindObjectsOfType<DarkControl>()[0].gameObject;
		Assert.Equal(4, dark.GetComponent<DarkControl>().lvDark);
		// RunUntil waits up to 12 s for alpha to pass 0.35, and the next assert caps it at 0.4.
		Assert.True(Engine.RunUntil(() => dark.GetComponent<SpriteRenderer>().color.a > 0.35f, 12), "a lightning strike blinds at 0.4");
		Assert.True(dark.GetComponent<SpriteRenderer>().color.a <= 0.4f);
		Engine.Run(3.5f);
		Assert.Equal(0, dark.GetComponent<SpriteRenderer>().color.a);
	}
}
