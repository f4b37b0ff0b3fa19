using UnityEngine;

/// <summary>The gourd shield of plant 33.</summary>
public class CucurbitDefendControl : MonoBehaviour {
	public float curHealth;
	public float maxHealth;
}
