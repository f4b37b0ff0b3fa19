/*
 * Checks the save file round trip and the Global object's lifetime. One GlobalControl writes a
 * spread of fields to Data.json, the world is reset, and a fresh one loads them when it wakes;
 * without a file, the new-game defaults hold. The other tests check that the Global object
 * survives a scene load, that a second copy is removed, that the play-time clock runs, and that
 * garden water drains while watering and refills afterwards.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>J1: progress saved to Data.json and loaded back when the Global object wakes.</summary>
public class SaveTests : World {
	[Fact]
	public void SavedProgressComesBackInANewGlobalObject() {
		GlobalControl global = MainScene.BuildGlobal();
		global.gold = 120;
		global.mainStage = 5;
		global.ListPlantUnlock[13] = true;
		global.ListPlantsInGarden[32] = 7;
		global.ListOutfitEquiped[7] = true;
		global.timeRemaining = 12.9f;
		global.musicOn = false;
		global.GetComponent<WriteJson>().SaveData();
		Assert.True(File.Exists(SaveFile));

		Engine.Reset();
		GlobalControl loaded = MainScene.BuildGlobal();
		Assert.Equal(120, loaded.gold);
		Assert.Equal(5, loaded.mainStage);
		Assert.True(loaded.ListPlantUnlock[13]);
		Assert.Equal(7, loaded.ListPlantsInGarden[32]);
		Assert.True(loaded.ListOutfitEquiped[7]);
		// The time comes back as 12, not 12.9, so the save keeps whole seconds.
		Assert.Equal(12, loaded.timeRemaining);
		Assert.False(loaded.musicOn);

		loaded.GetComponent<WriteJson>().DeleteSave();
		Assert.False(File.Exists(SaveFile));
	}

	[Fact]
	public void WithoutASaveTheNewGameValuesStay() {
		GlobalControl global = MainScene.BuildGlobal();
		Assert.Equal(1, global.mainStage);
		Assert.Equal(0, global.IDTutorial);
		Assert.Equal(3, global.slotUnlock);
		Assert.True(global.musicOn);
		Assert.Equal(48, global.ListPlantsInGarden[0]);
		Assert.Equal(48, global.ListSlotIsChosing[7]);
		Assert.Equal(1, global.ListStarPlantGarden[0]);
	}

	[Fact]
	public void TheGlobalObjectOutlivesSceneLoadsAndKeepsTheClock() {
		GlobalControl global = MainScene.BuildGlobal();
		Engine.Run(2);
		Application.LoadLevel("Main");
		Engine.Step();
		GlobalControl second = MainScene.BuildGlobal();
		Engine.Run(1);
		Assert.True(global);
		// These rely on Unity's object truth value: the second Global has been destroyed, and the
		// first is still alive.
		Assert.False(second);
		Assert.Same(global, Global);
		// Two seconds before the load plus one after: timeRemaining counts play time up to about
		// 3.
		Assert.InRange(global.timeRemaining, 2.9f, 3.1f);
	}

	[Fact]
	public void GardenWaterIsSpentWhileWateringAndRefillsAfter() {
		GlobalControl global = MainScene.BuildGlobal();
		global.waterInGarden = 300;
		global.isWatering = true;
		Engine.Run(1.5f);
		// 1.5 s of watering takes about 60 from 300; the following 10 s without watering bring
		// back about 10.
		Assert.InRange(global.waterInGarden, 239, 241);
		global.isWatering = false;
		Engine.Run(10);
		Assert.InRange(global.waterInGarden, 249, 251);
	}
}
