using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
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
	/// <summary>A blank UI element, as the scene's: image, button, sprite and a label.</summary>
	protected static GameObject Element(string name, Transform parent = null) {
		GameObject go = Make(name, parent);
		go.AddComponent<RectTransform>();
		go.AddComponent<Image>();
		go.AddComponent<Button>();
		go.AddComponent<SpriteRenderer>();
		Make("Text", go.transform).AddComponent<Text>();
		return go;
	}

	/// <summary>
	/// Gives every public field of the script that the scene would set and the test left empty a
	/// blank placeholder under the script's object: objects, texts, images, buttons, transforms,
	/// clips and sprites, and each empty entry of their arrays and lists.
	/// </summary>
	protected static T Fill<T>(T script) where T : MonoBehaviour {
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			object value = f.GetValue(script);
			if (f.FieldType.IsArray || f.FieldType.IsGenericType) {
				Type item = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
				if (value is IList list && !item.IsValueType) {
					for (int i = 0; i < list.Count; i++) if (list[i] == null) list[i] = Placeholder(item, f.Name + i, script.transform);
				}
			} else if (value == null) {
				object p = Placeholder(f.FieldType, f.Name, script.transform);
				if (p != null) f.SetValue(script, p);
			}
		}
		return script;
	}

	static object Placeholder(Type type, string name, Transform parent) {
		if (type == typeof(GameObject)) return Element(name, parent);
		if (type == typeof(Transform) || type == typeof(RectTransform)) return Element(name, parent).transform;
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(Sprite)) return new Sprite { name = name };
		if (typeof(Component).IsAssignableFrom(type)) {
			GameObject go = Make(name, parent);
			go.AddComponent<RectTransform>();
			if (type == typeof(Button)) go.AddComponent<Image>();
			Component c = go.AddComponent(type);
			if (type == typeof(Button)) Make("Text", go.transform).AddComponent<Text>();
			return c;
		}
		return null;
	}

	protected static GlobalControl Global { get { return GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalControl>(); } }
	protected string SaveFile { get { return Path.Combine(saveFolder, "Data.json"); } }
}
