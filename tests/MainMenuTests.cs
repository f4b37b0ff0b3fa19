/*
 * Builds the main menu the way the game's start builds it and runs it in simulated time. The tests
 * cover the splash-to-menu timing and the gardener-and-zombie parade. They check which scene
 * StartGame picks from the tutorial progress and how the music toggle treats a saved off setting.
 * They also check that Exit saves before quitting and that deleting the save takes five presses.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>J2: the main menu, built as the start builds it.</summary>
public class MainMenuTests : World {
	/// <summary>
	/// Runs past the splash, which is still shown at 1 s and gone by 5 s, so the buttons are
	/// active.
	/// </summary>
	CanvasMain Menu() {
		CanvasMain main = MainScene.Build();
		Engine.Run(5);
		return main;
	}

	[Fact]
	public void AfterTheSplashTheLogoAndButtonsShowAndTheParadeWalks() {
		CanvasMain main = MainScene.Build();
		Engine.Run(1);
		Assert.True(main.splashScreen[0].gameObject.activeSelf);
		Assert.False(main.groupButton.activeSelf);
		Engine.Run(4);
		Assert.False(main.splashScreen[0].gameObject.activeSelf);
		Assert.True(main.logoGame.activeSelf);
		Assert.True(main.groupButton.activeSelf);
		MainCharControl gardener = Assert.Single(Object.FindObjectsOfType<MainCharControl>());
		Assert.Single(Object.FindObjectsOfType<ZombiesControl>());
		float x = gardener.transform.position.x;
		Engine.Run(1);
		Assert.True(gardener.transform.position.x < x - 1, "the gardener walks in from the right");

		Engine.Run(7);
		// The zombie coming in from the left is told apart by its mirrored, negative x scale.
		ZombiesControl mirrored = System.Array.Find(Object.FindObjectsOfType<ZombiesControl>(), z => z.transform.localScale.x < 0);
		x = mirrored.transform.position.x;
		Engine.Run(1);
		Assert.True(mirrored.transform.position.x > x + 1, "from the left the zombie follows the gardener to the right");
	}

	[Fact]
	public void StartGameLoadsTheIntroOnANewGameAndTheHubOnceTheTutorialIsDone() {
		CanvasMain main = Menu();
		main.StartGame();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "IntroGame" }, Engine.LoadedScenes);

		// Resets, then points the save path back at this test's folder, as the constructor does
		// after its own reset.
		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		main = Menu();
		// Tutorial progress 5 is enough for StartGame to skip the intro and go to ChoosePlant.
		Global.IDTutorial = 5;
		main.StartGame();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "ChoosePlant" }, Engine.LoadedScenes);
	}

	[Fact]
	public void ChangeMusicFlipsTheSettingAndTheLabelAndGivesTheMusicBack() {
		GlobalControl saved = MainScene.BuildGlobal();
		saved.musicOn = false;
		saved.GetComponent<WriteJson>().SaveData();
		Engine.Reset();
		CanvasMain main = MainScene.Build();
		GlobalControl global = Global;
		Engine.Run(5);
		AudioSource music = main.GetComponent<AudioSource>();
		// With music saved off, the menu starts with no clip, and the label offers "MUSIC ON": the
		// label names the action, not the current state.
		Assert.Null(music.clip);
		Assert.Equal("MUSIC ON", main.textMusic.text);
		main.ChangeMusic();
		Assert.True(global.musicOn);
		Assert.Equal("MUSIC OFF", main.textMusic.text);
		Assert.Equal("soundtrack", music.clip.name);
		main.ChangeMusic();
		Assert.False(global.musicOn);
		// Turning music off disables the source rather than clearing its clip.
		Assert.False(music.enabled);
		Assert.Equal("MUSIC ON", main.textMusic.text);
	}

	[Fact]
	public void TheFifthDeleteSavePressDeletesTheSaveAndExitSavesAndQuits() {
		CanvasMain main = Menu();
		Global.gold = 42;
		main.Exit();
		Assert.True(File.Exists(SaveFile));
		Engine.Run(0.5f);
		Assert.True(Engine.QuitRequested);

		// The first four presses leave Data.json in place; the fifth deletes it.
		for (int i = 0; i < 4; i++) main.ButtonDeleteSave();
		Assert.True(File.Exists(SaveFile));
		main.ButtonDeleteSave();
		Assert.False(File.Exists(SaveFile));
	}
}
