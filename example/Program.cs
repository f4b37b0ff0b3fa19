using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the first scene, Main. It builds the scene, runs the
/// frames, presses the main-menu buttons named on the command line in order, and prints what the
/// screen shows and each scene load. Other scenes are named, not built.
/// </summary>
public static class Program {
	static readonly string[] Buttons = { "StartGame", "ChangeMusic", "LoadAbout", "Exit", "ButtonDeleteSave" };

	public static int Main(string[] args) {
		foreach (string a in args.Where(a => !Buttons.Contains(a))) {
			Console.Error.WriteLine("unknown button " + a + "; the buttons are: " + string.Join(", ", Buttons));
			return 2;
		}
		Engine.Reset();
		Engine.SceneBuilder = scene => {
			Console.WriteLine("scene loaded: " + scene + (scene == "Main" ? "" : " (not built by this start)"));
			if (scene == "Main") MainScene.Build();
		};
		MainScene.Build();
		Engine.Run(5);
		Show();
		foreach (string button in args) {
			Console.WriteLine("press " + button);
			CanvasMain main = GameObject.FindGameObjectWithTag("Canvas")?.GetComponent<CanvasMain>();
			if (main == null) {
				Console.WriteLine("no main menu on screen");
				break;
			}
			typeof(CanvasMain).GetMethod(button).Invoke(main, null);
			Engine.Run(1);
			if (Engine.QuitRequested) {
				Console.WriteLine("quit");
				return 0;
			}
			Show();
		}
		return 0;
	}

	static void Show() {
		CanvasMain main = GameObject.FindGameObjectWithTag("Canvas")?.GetComponent<CanvasMain>();
		if (main == null) return;
		GlobalControl global = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalControl>();
		Console.WriteLine("screen: splash " + OnOff(main.splashScreen[0].gameObject.activeSelf) + ", logo " + OnOff(main.logoGame.activeSelf)
			+ ", buttons " + OnOff(main.groupButton.activeSelf) + ", music button \"" + main.textMusic.text + "\" (music " + OnOff(global.musicOn) + ")"
			+ ", walkers " + GameObject.FindObjectsOfType<MonoBehaviour>().Count(m => m is MainCharControl || m is ZombiesControl));
	}

	static string OnOff(bool on) { return on ? "on" : "off"; }
}
