using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, with its saves in a folder of its own.</summary>
public abstract class World : IDisposable {
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "garden-test-" + Guid.NewGuid().ToString("N"));

	protected World() {
		Engine.Reset();
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		UnityEngine.Random.InitState(7);
	}

	public void Dispose() {
		Engine.Reset();
		Directory.Delete(saveFolder, true);
	}

	protected static GameObject Make(string name, Transform parent = null, string tag = null) { return MainScene.Make(name, parent, tag); }
	protected static GlobalControl Global { get { return GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalControl>(); } }
	protected string SaveFile { get { return Path.Combine(saveFolder, "Data.json"); } }
}
