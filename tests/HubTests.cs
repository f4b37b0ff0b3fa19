/*
 * Builds the hub, where plants are picked for a stage, and tests picking, the item board for
 * sleeping and tired plants, the scene buttons and the tutorial. Hub creates the canvas with
 * ChoosePlantControl, pads its lists to 48 plants and 8 slots, supplies the card prefabs, and
 * builds the background with its walking zombies. Global has to be built before Hub, because each
 * test sets the tutorial step, stage and plant states that the hub shows after its first 3 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J4 and J12: the hub (scene ChoosePlant) and the first steps of the tutorial.</summary>
public class HubTests : World {
	ChoosePlantControl hub;
	BackGroundChoosePlantControl background;

	void Hub() {
		GameObject canvas = Make("Canvas", null, "Canvas");
		canvas.AddComponent<AudioSource>();
		Make("Ad", canvas.transform).AddComponent<GoogleMobileAdsDemoScript>();
		Make("CardList", canvas.transform).AddComponent<Scrollbar>();
		hub = canvas.AddComponent<ChoosePlantControl>();
		// The lists are padded with nulls to 48 plant entries and 8 slot entries, and the control
		// fills the button entries once it runs.
		for (int i = 0; i < 48; i++) {
			hub.ListButtonPlant.Add(null);
			hub.ListTextTimeCooldownPlant.Add(null);
			hub.ListSlotStart.Add(Make("Slot" + i, canvas.transform));
			hub.ListBoolPlantChosen.Add(false);
		}
		for (int i = 0; i < 8; i++) {
			hub.ListButtonUnlockSlot.Add(null);
			hub.ListSlotChosen.Add(null);
		}
		GameObject card = Engine.Prefab(Element("PlantCard"));
		PlantCardControl control = card.AddComponent<PlantCardControl>();
		control.text = card.GetComponentInChildren<Text>();
		control.newIcon = Make("New", card.transform);
		control.newIcon.SetActive(false);
		// The card template's tutorial control starts disabled; the tutorial test clicks it
		// directly.
		card.AddComponent<ButtonTutorialControl>().enabled = false;
		hub.PlantCardPrefab = card;
		hub.LockCardPrefab = Engine.Prefab(Element("LockCard"));
		hub.LockCardPrefab.AddComponent<Animator>().enabled = false;
		foreach (string prefab in new[] { "sparkEffect", "bufEeffect", "sleepIcon", "tiredIcon" }) {
			typeof(ChoosePlantControl).GetField(prefab).SetValue(hub, Engine.Prefab(Element(prefab)));
		}
		hub.tutorial = Make("Tutorial", canvas.transform, "Bin");
		Make("Back", hub.tutorial.transform);
		Make("Text", hub.tutorial.transform);
		hub.tutorial.SetActive(false);
		Fill(hub);
		foreach (GameObject hidden in new[] { hub.itemBoard, hub.quitBoard, hub.tutorialBoard, hub.panel, hub.iconWater, hub.iconTrain }) hidden.SetActive(false);
		// The first three tutorial targets are start slots 0 to 2; target 3 gets a disabled
		// tutorial control, which the tutorial enables later.
		for (int i = 0; i < 3; i++) hub.listTargetTutorial[i] = hub.ListSlotStart[i];
		hub.listTargetTutorial[3].AddComponent<ButtonTutorialControl>().enabled = false;

		GameObject scenery = Make("Scenery");
		background = scenery.AddComponent<BackGroundChoosePlantControl>();
		background.groupZombie = Make("GroupZombie", null, "BulletZombie");
		for (int i = 0; i < 18; i++) background.listZombiePrefab[i] = MainScene.Walker("Zombie" + i);
		Fill(background);
	}

	PlantCardControl Card(int plant) { return hub.ListButtonPlant[plant].GetComponent<PlantCardControl>(); }

	[Fact]
	public void PlantsArePickedIntoTheSlotsAndTheStageStartsWhenTheyAreFull() {
		GlobalControl global = MainScene.BuildGlobal();
		global.IDTutorial = 40;
		// Stage 3 with plants 8 and 10 unlocked, plant 8 at status 2, one coffee and one medicine.
		global.mainStage = 3;
		global.ListPlantUnlock[8] = true;
		global.ListPlantUnlock[10] = true;
		global.ListPlantStatus[8] = 2;
		global.cafe = 1;
		global.medicine = 1;
		Hub();
		Engine.Run(3);
		Assert.Equal("Stage\n1 - 3", hub.nameStage.text);
		Assert.Equal(1, hub.GetComponentInChildren<GoogleMobileAdsDemoScript>().shown);
		Assert.NotNull(hub.ListButtonPlant[8].GetComponent<PlantCardControl>());
		// Plant 9 is locked, so its entry has no PlantCardControl.
		Assert.Null(hub.ListButtonPlant[9].GetComponent<PlantCardControl>());
		Assert.Equal(new[] { "Zombie1(Clone)", "Zombie2(Clone)", "Zombie0(Clone)", "Zombie0(Clone)" },
			System.Array.ConvertAll(background.groupZombie.GetComponentsInChildren<ZombiesControl>(), z => z.name));
		Assert.Equal(new Color(0.1f, 0.15f, 0.25f).ToString(), background.sky.GetComponent<SpriteRenderer>().color.ToString());

		Card(0).PickPlant();
		Assert.True(hub.itemBoard.activeSelf, "plants 0-7 sleep on every third stage");
		hub.UseCafe();
		Assert.Equal(0, global.cafe);
		Assert.False(Card(0).isSleeping);
		Card(0).PickPlant();
		Card(8).PickPlant();
		Assert.True(hub.itemBoard.activeSelf, "a tired plant opens the item board");
		hub.UseMedicine();
		Assert.Equal(0, global.medicine);
		Assert.Equal(0, global.ListPlantStatus[8]);
		Card(8).PickPlant();
		// Slots hold plants 0 and 8, and the third is still empty at 48.
		Assert.Equal(new[] { 0, 8, 48 }, new[] { global.ListSlotIsChosing[0], global.ListSlotIsChosing[1], global.ListSlotIsChosing[2] });

		// With a slot still empty, StartGame loads no scene.
		hub.StartGame();
		Engine.Run(1);
		Assert.Empty(Engine.LoadedScenes);
		Card(8).PickPlant();
		// Picking a chosen card again takes it out of its slot, leaving 48.
		Assert.Equal(48, global.ListSlotIsChosing[1]);
		hub.BackToMain();
		Assert.True(hub.quitBoard.activeSelf, "leaving after a coffee asks first");
		hub.NoQuit();
		Card(8).PickPlant();
		Card(10).PickPlant();
		Assert.Equal(3, hub.slotPicked);
		hub.StartGame();
		Engine.Run(1);
		// With all three slots full, StartGame loads MainStage2Floor, and the coffee use is saved.
		Assert.Equal(new[] { "MainStage2Floor" }, Engine.LoadedScenes);
		Assert.Contains("\"cafe\":0", System.IO.File.ReadAllText(SaveFile));
	}

	[Fact]
	public void TheOtherButtonsLoadTheirScenes() {
		MainScene.BuildGlobal().IDTutorial = 40;
		foreach (string button in new[] { "LoadGarden", "LoadShop", "LoadInfoPlant", "LoadTrainingStage", "BackToMain" }) {
			// Each button is tried on a freshly loaded hub, so the scene list alternates between
			// ChoosePlant and the scene that button loads.
			Application.LoadLevel("ChoosePlant");
			Engine.Step();
			Hub();
			Engine.Run(3);
			// The buttons are called by name through reflection, so each name must match a public
			// ChoosePlantControl method.
			typeof(ChoosePlantControl).GetMethod(button).Invoke(hub, null);
			Engine.Run(1);
		}
		Assert.Equal(new[] { "ChoosePlant", "Garden", "ChoosePlant", "Shop", "ChoosePlant", "InfoPlant", "ChoosePlant", "ChoosePlantTraining", "ChoosePlant", "Main" }, Engine.LoadedScenes);
	}

	[Fact]
	public void TheTutorialLeadsThroughTheFirstPicks() {
		GlobalControl global = MainScene.BuildGlobal();
		Hub();
		Engine.Run(3);
		Assert.True(hub.tutorialBoard.activeSelf);
		hub.QuitTutorialBoard();
		Engine.Run(1);
		// In each of three steps the tutorial moves card step under its Back child; picking it and
		// clicking twice closes the overlay, and step 1 waits 3 s instead of 1.
		for (int step = 0; step < 3; step++) {
			PlantCardControl card = Card(step);
			Assert.True(hub.tutorial.activeSelf);
			Assert.Same(hub.tutorial.transform.FindChild("Back"), card.transform.parent);
			card.PickPlant();
			card.GetComponent<ButtonTutorialControl>().ClickTutorial();
			card.GetComponent<ButtonTutorialControl>().ClickTutorial();
			Assert.False(hub.tutorial.activeSelf);
			Engine.Run(step == 1 ? 3 : 1);
		}
		// After the three picks the tutorial step is 4 and the card list is scrolled to 1.
		Assert.Equal(4, global.IDTutorial);
		Assert.Equal(1, hub.GetComponentInChildren<Scrollbar>().value);
		Assert.Same(hub.tutorial.transform.FindChild("Back"), hub.listTargetTutorial[3].transform.parent);
		// The last target is now under Back with its tutorial control enabled, and starting the
		// game loads the first stage.
		Assert.True(hub.listTargetTutorial[3].GetComponent<ButtonTutorialControl>().enabled);
		hub.StartGame();
		Engine.Run(1);
		Assert.Equal(new[] { "MainStage1Floor" }, Engine.LoadedScenes);
	}
}
