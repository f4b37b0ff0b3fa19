/*
 * Builds a garden scene by hand and runs one long test through it: watering, fertiliser and growth
 * drug, selling, the gift box, moving a plant and leaving for the hub. Garden creates 33 pots in a
 * row with their buttons, 48 plant prefabs from Plant, item prefabs from Item and the canvas
 * control, and returns the control after Fill. The test fills Global before building, because the
 * pots are shown from the saved lists once the scene runs, and checks the scene and the Global
 * lists after each action.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J7: the garden, through CanvasGardenControl as the scene joins it.</summary>
public class GardenTests : World {
	/// <summary>
	/// A minimal plant prefab with only an ID, a clock and render parts, and no combat fields.
	/// </summary>
	static GameObject Plant(int id) {
		GameObject plant = Engine.Prefab(Make("Plant" + id));
		plant.AddComponent<Animator>();
		PlantsControl control = plant.AddComponent<PlantsControl>();
		control.IDPlant = id;
		control.clock = Make("Clock", plant.transform);
		control.spRender = Make("Render", plant.transform);
		Make("Leaf", control.spRender.transform).AddComponent<SpriteRenderer>();
		return plant;
	}

	/// <summary>
	/// Each item carries its index in IDItem, from drug 0 to diamond 5.
	/// </summary>
	static GameObject Item(string name, int id) {
		GameObject item = Engine.Prefab(Element(name));
		item.AddComponent<ItemUpdateControl>().IDItem = id;
		return item;
	}

	CanvasGardenControl Garden() {
		GameObject pots = Make("GroupPot", null, "GroupPot");
		GroupPotGardenControl group = pots.AddComponent<GroupPotGardenControl>();
		// Pots stand one unit apart along x and each knows its own index; listPosPot is filled by
		// index, so it must already hold 33 entries.
		for (int i = 0; i < 33; i++) {
			group.listPosPot[i] = Make("Pot" + i, pots.transform, "Pot");
			group.listPosPot[i].transform.position = new Vector3(i, 0, 0);
			group.listPosPot[i].AddComponent<PotGardenControl>().IDPot = i;
		}
		for (int i = 0; i < 48; i++) group.listPlants[i] = Plant(i);

		GameObject canvas = Make("CanvasGarden", null, "Canvas");
		canvas.AddComponent<AudioSource>();
		CanvasGardenControl garden = canvas.AddComponent<CanvasGardenControl>();
		ButtonPotInGardenControl buttons = Make("ButtonPots", canvas.transform).AddComponent<ButtonPotInGardenControl>();
		buttons.arrowIcon = Engine.Prefab(Make("Arrow", null, "Arrow"));
		for (int i = 0; i < 33; i++) buttons.listPots[i] = Element("PotButton" + i, buttons.transform);
		garden.frame = Make("Frame", canvas.transform);
		garden.frame.AddComponent<Animator>();
		garden.awardPrefab = Engine.Prefab(Element("Award"));
		garden.growupDrugItem = Item("Drug", 0);
		garden.fertilizerItem = Item("Fertilizer", 1);
		garden.medicineItem = Item("Medicine", 2);
		garden.cafeItem = Item("Cafe", 3);
		garden.goldItem = Item("Gold", 4);
		garden.diamondItem = Item("Diamond", 5);
		garden.waterIcon = Engine.Prefab(Element("WaterIcon"));
		foreach (string prefab in new[] { "smokePrefab", "star", "starAnim", "addFertilizerEffect" }) {
			// Same reflection rule as in BattleScene: each name must match a CanvasGardenControl
			// field.
			typeof(CanvasGardenControl).GetField(prefab).SetValue(garden, Engine.Prefab(Element(prefab)));
		}
		return Fill(garden);
	}

	static GameObject Pot(int i) { return GameObject.FindGameObjectWithTag("GroupPot").GetComponent<GroupPotGardenControl>().listPosPot[i]; }

	[Fact]
	public void PlantsAreWateredGrownSoldAndMovedAndTheGiftBoxGivesItems() {
		GlobalControl global = MainScene.BuildGlobal();
		global.IDTutorial = 33;
		global.timeRemaining = 100;
		// Pot 0 holds plant 1 at 2 stars, pot 5 holds plant 3 with a stored water date, and pot 7
		// holds plant 0.
		global.ListPlantsInGarden[0] = 1;
		global.ListStarPlantGarden[0] = 2;
		global.ListStarOfPlant[1] = 2;
		global.ListPlantsInGarden[5] = 3;
		global.ListDateWaterGarden[5] = 5000;
		global.ListPlantsInGarden[7] = 0;
		global.award = 2;
		global.fertilizer = 1;
		global.growUpDrug = 1;
		CanvasGardenControl garden = Garden();
		Engine.Run(3);
		GameObject plant = Pot(0).GetComponent<PotGardenControl>().plantChild;
		Assert.Equal(1, plant.GetComponent<PlantsControl>().IDPlant);
		Assert.Equal(1.5f, plant.transform.localScale.x, 3);
		Assert.NotNull(plant.transform.FindChild("WaterIcon(Clone)"));
		// Pot 5, with its water date set, gets no water icon.
		Assert.Null(Pot(5).GetComponent<PotGardenControl>().plantChild.transform.FindChild("WaterIcon(Clone)"));

		garden.GetComponentInChildren<ButtonPotInGardenControl>().ChoosePot(5);
		Assert.Equal("82 min", garden.buttonWater.GetComponentInChildren<Text>().text);
		garden.GetComponentInChildren<ButtonPotInGardenControl>().ChoosePot(0);
		// Choosing a pot tags it ChosenPot; pot 0 still needs water, so its wait text is empty.
		Assert.Same(Pot(0), GameObject.FindGameObjectWithTag("ChosenPot"));
		Assert.Equal("", garden.buttonWater.GetComponentInChildren<Text>().text);
		garden.Water();
		Engine.Run(2.5f);
		// Watering sets the count to 1, stores a new date, uses water from the garden and removes
		// the icon.
		Assert.Equal(1, global.ListTimeWaterGarden[0]);
		Assert.InRange(global.ListDateWaterGarden[0], 1300, 1900);
		Assert.InRange(global.waterInGarden, 530, 560);
		Assert.Null(plant.transform.FindChild("WaterIcon(Clone)"));
		Assert.EndsWith(" min", garden.buttonWater.GetComponentInChildren<Text>().text);
		garden.Water();
		Engine.Run(2.5f);
		// A second watering straight away leaves the count at 1.
		Assert.Equal(1, global.ListTimeWaterGarden[0]);

		garden.GetComponentInChildren<ButtonPotInGardenControl>().ChoosePot(7);
		garden.Water();
		// Watering pot 7 raises it to 2 stars and sets plant 0's star to 2, and the star board
		// opens.
		Assert.Equal(2, global.ListStarPlantGarden[7]);
		Assert.Equal(2, global.ListStarOfPlant[0]);
		Assert.True(garden.starBoard.activeSelf);
		garden.CloseStarBoard();
		garden.GetComponentInChildren<ButtonPotInGardenControl>().ChoosePot(0);
		Engine.Run(3);

		garden.UseFertilizer();
		Assert.Equal(0, global.fertilizer);
		// The single fertiliser is used up and raises the water count from 1 to 4.
		Assert.Equal(4, global.ListTimeWaterGarden[0]);
		int star = global.ListStarPlantGarden[0];
		garden.UseDrug();
		Engine.Run(4);
		Assert.Equal(0, global.growUpDrug);
		Assert.Equal(star + 1, global.ListStarPlantGarden[0]);
		// The drug adds one star both on the pot and for plant 1 in ListStarOfPlant.
		Assert.Equal(star + 1, global.ListStarOfPlant[1]);
		Assert.True(garden.starBoard.activeSelf);
		garden.CloseStarBoard();

		garden.OpenSellBoard();
		// With s the new star, the price is s*s*10 + s*2*4; for s 3 that is 90 + 24 = 114.
		int price = (star + 1) * (star + 1) * 10 + (star + 1) * 2 * 4;
		Assert.Equal("" + price, garden.priceSell.text);
		garden.FinishSell();
		Engine.Run(2);
		Assert.Equal(price, global.gold);
		// Selling empties pot 0, which then holds 48.
		Assert.Equal(48, global.ListPlantsInGarden[0]);

		UnityEngine.Random.InitState(19); // the gift box's roll comes out as a coffee
		garden.OpenAward(garden.awardPrefab);
		Engine.Run(1.5f);
		Assert.Equal(1, global.cafe);
		// The gift box spends one of the two awards.
		Assert.Equal(1, global.award);

		garden.OpenAward(Plant(0));
		Assert.Equal(0, global.plantInChosenSlot);
		// A plant award puts plant 0 in the chosen slot and spends the last award.
		Assert.Equal(0, global.award);
		// MovePlant swaps pot 0 and the chosen slot: the first call takes 0 into the slot, the
		// second puts it back.
		garden.MovePlant();
		Assert.Equal(0, global.ListPlantsInGarden[0]);
		Assert.Equal(48, global.plantInChosenSlot);
		garden.MovePlant();
		Assert.Equal(48, global.ListPlantsInGarden[0]);
		Assert.Equal(0, global.plantInChosenSlot);
		garden.OpenAward(garden.awardPrefab);
		// With no awards left, the gift box gives nothing.
		Assert.Equal(0, global.award);

		garden.ChoosePlant();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "ChoosePlant" }, Engine.LoadedScenes);
		// ChoosePlant also saves, and the file holds the chosen slot's plant 0.
		Assert.Contains("\"plantInChosenSlot\":0", System.IO.File.ReadAllText(SaveFile));
	}
}
