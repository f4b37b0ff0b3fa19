using UnityEngine;

/// <summary>Plant 26: freezes the zombies.</summary>
public class IceCreamControl : MonoBehaviour {
	public void Freeze () {
	}
}
