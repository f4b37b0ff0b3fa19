/*
 * Builds the plant info canvas with one plant prefab in slot 0 and eighteen zombie prefabs, then
 * follows one path through it. Card and zombie buttons depend on the saved unlocks, and a plant's
 * stats show with or without star bonuses. Switching to the zombie page clears the plant preview,
 * and Back loads ChoosePlant after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J9: the plant and zombie info pages, through CanvasInfoPlantControl.</summary>
public class InfoTests : World {
	CanvasInfoPlantControl Info() {
		GameObject canvas = Make("Canvas", null, "Canvas");
		canvas.AddComponent<AudioSource>();
		CanvasInfoPlantControl info = canvas.AddComponent<CanvasInfoPlantControl>();
		GameObject pea = Engine.Prefab(Make("Pea", null, "Plant"));
		pea.AddComponent<Animator>();
		PlantsControl plant = pea.AddComponent<PlantsControl>();
		plant.namePlant = "Pea";
		plant.plantDamage = 20;
		plant.maxHealth = 100;
		plant.lvEffect = 1;
		plant.clock = Make("Clock", pea.transform);
		plant.spRender = Make("Render", pea.transform);
		// kindIndex and addIndex are parallel five-entry lists read by the info page; the "+ 10",
		// "+ 50" and "+ 20%" parts expected below come from these values.
		plant.kindIndex.AddRange(new[] { 0, 2, 0, 1, 0 });
		plant.addIndex.AddRange(new[] { 0, 50, 10, 1, 10 });
		info.listPlants[0] = pea;
		for (int i = 0; i < 18; i++) {
			info.listZombie[i] = MainScene.Walker("Zombie" + i);
			// Integer division gives levels 0, 1 and 2 in blocks of six: zombie 7 gets 7 / 6 = 1,
			// and its page below is expected to read "Level 2".
			info.listZombie[i].GetComponent<ZombiesControl>().lvl = i / 6;
		}
		// Fill runs last, so it only adds placeholders for the fields still null and keeps the
		// plant and zombie prefabs set above.
		return Fill(info);
	}

	[Fact]
	public void APlantsStatsShowAtItsStarsAndTheZombiePageShowsTheUnlockedZombies() {
		GlobalControl global = MainScene.BuildGlobal();
		global.IDTutorial = 26;
		// With 8 zombies unlocked, zombie button 7 is expected enabled and button 8 not.
		global.zombieUnlock = 8;
		// Four stars on plant 0: star button 3 is expected enabled and star button 4 not.
		global.ListStarOfPlant[0] = 4;
		CanvasInfoPlantControl info = Info();
		Engine.Step();
		Assert.True(info.listPlantCard[2].GetComponent<Button>().enabled);
		Assert.False(info.listPlantCard[3].GetComponent<Button>().enabled);
		Assert.True(info.listImageZombieButton[7].GetComponentInParent<Button>().enabled);
		Assert.False(info.listImageZombieButton[8].GetComponentInParent<Button>().enabled);

		info.ChosenCard(0);
		Assert.Equal("Pea", info.namePlant.text);
		Assert.Equal("20 + 10", info.attackText.text);
		Assert.Equal("100 + 50", info.healthText.text);
		Assert.Equal("Burn 20% + 20%", info.skillText.text);
		Assert.True(info.listStar[3].GetComponent<Button>().enabled);
		Assert.False(info.listStar[4].GetComponent<Button>().enabled);

		info.ChooseStar(2);
		Assert.Equal("20", info.attackText.text);
		Assert.Equal("100 + 50", info.healthText.text);
		Assert.Equal("Burn 20%", info.skillText.text);

		info.ChangeInfo();
		Assert.True(info.zombieBoard.activeSelf);
		Assert.Equal("", info.namePlant.text);
		// One step lets the plant preview's destruction take effect, since Unity removes destroyed
		// objects at the end of the frame.
		Engine.Step();
		Assert.Null(GameObject.FindGameObjectWithTag("Plant"));
		info.LoadInfoZombie(7);
		Assert.Equal("Sporting Zombie", info.nameZombie.text);
		Assert.Equal("Level 2", info.lvZombie.text);
		Assert.Equal("600", info.healthZombieText.text);

		info.Back();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "ChoosePlant" }, Engine.LoadedScenes);
	}
}
