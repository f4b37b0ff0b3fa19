/*
 * Drives the training stage picker. The canvas gets 11 stage buttons, each half transparent with a
 * hidden Main child, and 12 plant cards with New icons; placeholders fill the rest. The test
 * checks which stages are open after the opening and that StartGame does nothing before a choice.
 * It then picks stage 0 and plant card 2, checks the texts and global choice, and expects
 * StartGame to load Training with the stage stored as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J10: choosing a training stage and a plant for it.</summary>
public class TrainingSelectTests : World {
	[Fact]
	public void PickingAStageAndAPlantStartsThatPlantsTraining() {
		GlobalControl global = MainScene.BuildGlobal();
		global.IDTutorial = 33;
		global.ListHighScoreTrainingStage[1] = 30;
		GameObject canvas = Make("Canvas", null, "Canvas");
		canvas.AddComponent<AudioSource>();
		CanvasPlantTrainingControl select = canvas.AddComponent<CanvasPlantTrainingControl>();
		for (int i = 0; i < 11; i++) {
			select.listButtonStage[i] = Element("Stage" + i, canvas.transform);
			select.listButtonStage[i].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
			Element("Main", select.listButtonStage[i].transform).SetActive(false);
		}
		for (int i = 0; i < 12; i++) {
			select.listButtonPlantCard[i] = Element("Card" + i, canvas.transform);
			select.listButtonPlantCard[i].AddComponent<PlantCardInTrainingControl>().iconNew = Make("New", select.listButtonPlantCard[i].transform);
		}
		select.iconCleared = Engine.Prefab(Make("Cleared"));
		Fill(select);
		// Three seconds let the opening finish before the stage buttons are checked.
		Engine.Run(3);
		Assert.True(select.listButtonStage[0].GetComponent<Button>().enabled);
		Assert.Equal(0.01f, select.listButtonStage[1].transform.FindChild("Main").GetComponent<Image>().color.a);

		// No stage or plant has been chosen yet, so StartGame must not load a scene.
		select.StartGame();
		Engine.Run(1);
		Assert.Empty(Engine.LoadedScenes);

		select.LoadStageCard(0);
		Assert.StartsWith("Training the ability to shoot accurately. Shoot straight", select.infoStage.text);
		PlantCardInTrainingControl first = select.listButtonPlantCard[0].GetComponent<PlantCardInTrainingControl>();
		PlantCardInTrainingControl second = select.listButtonPlantCard[1].GetComponent<PlantCardInTrainingControl>();
		Assert.Equal(0, first.IDCard);
		Assert.True(first.iconNew.activeSelf);
		Assert.False(select.listButtonPlantCard[1].GetComponent<Button>().enabled);
		// One step lets the Cleared icons appear under groupStar; one is expected for stage 0.
		Engine.Step();
		Assert.Single(select.groupStar.GetComponentsInChildren<Transform>(), t => t.name == "Cleared(Clone)");

		global.ListBonusReceived[2] = 500;
		select.listButtonPlantCard[2].GetComponent<PlantCardInTrainingControl>().LoadPlantCard();
		Assert.Equal("0 / 60", select.highScore.text);
		// With 500 of card 2's bonus already received, 1500 is shown as still available.
		Assert.Equal("1500", select.bonusRemaning.text);
		Assert.Equal(2, global.IDPlantTraining);
		select.StartGame();
		Engine.Run(1);
		// Stage button 0 is stored as training stage 1.
		Assert.Equal(1, global.IDTrainingStage);
		Assert.Equal(new[] { "Training" }, Engine.LoadedScenes);
	}
}
