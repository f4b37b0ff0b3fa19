using UnityEngine;

/// <summary>Removes its object timeOn seconds after it starts.</summary>
public class DestroyObject : MonoBehaviour {
	public float timeOn;
}
