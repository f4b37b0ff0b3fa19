using UnityEngine;

/// <summary>The lightning blind effect; lvDark is its strength.</summary>
public class DarkControl : MonoBehaviour {
	public int lvDark;
}
