using UnityEngine;

/// <summary>
/// Removes its object timeOn seconds after it starts; whoever makes it may set timeOn first.
/// </summary>
public class DestroyObject : MonoBehaviour {
	public float timeOn;

	void Start () {
		Destroy (gameObject, timeOn);
	}
}
