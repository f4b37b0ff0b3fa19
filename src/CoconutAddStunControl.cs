using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Destroys itself after stunning the first zombie it touches, so one projectile stuns at most
/// once.
/// </summary>
public class CoconutAddStunControl : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other) {

		if (other.CompareTag("Zombie")) {
			other.GetComponentInParent<ZombiesControl>().SendMessage ("ApplyStun", SendMessageOptions.RequireReceiver);
			Destroy (gameObject);
		}
	}
}
