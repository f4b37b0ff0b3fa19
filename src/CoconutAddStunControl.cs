using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Destroys itself after stunning the first zombie it touches, so one projectile stuns at most
/// once.
/// </summary>
public class CoconutAddStunControl : MonoBehaviour {
	bool stunned;

	void OnTriggerEnter2D(Collider2D other) {

		// Destroy waits for the frame's end, so stunned keeps a second zombie in the same step out.
		if (other.CompareTag("Zombie") && !stunned) {
			stunned = true;
			other.GetComponentInParent<ZombiesControl>().SendMessage ("ApplyStun", SendMessageOptions.RequireReceiver);
			Destroy (gameObject);
		}
	}
}
