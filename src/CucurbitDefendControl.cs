using UnityEngine;

/// <summary>
/// The gourd shield of plant 33: zombies hit it before the plant, and it breaks when its health
/// is gone. The plant's stars raise curHealth and maxHealth.
/// </summary>
public class CucurbitDefendControl : MonoBehaviour {
	public float curHealth;
	public float maxHealth;

	void ApplyDamage (float zombieDamage) {
		curHealth -= zombieDamage;
		if (curHealth <= 0) {
			Destroy (gameObject);
		}
	}
}
