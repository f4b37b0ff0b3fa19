// Stand-in for the Unity engine (not Unity itself): rendering, sound and animation components that
// only hold their state. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float fieldOfView = 60;
	}

	public class ParticleSystem : Component {
		public float emissionRate = 10;
	}

	/// <summary>Keeps the parameters the scripts set; there are no clips to play.</summary>
	public class Animator : Behaviour {
		public float speed = 1;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
	}

	public class Animation : Behaviour {
		public bool Play(string animation) { return true; }
	}

	/// <summary>Holds its clip; no sound is made.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
