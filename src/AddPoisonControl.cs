/*
 * Poisons zombies via "ApplyPoison" and is consumed by zombies, shields or ground; a "Target" gets
 * "AddPoison" but this object survives that hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddPoisonControl : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Zombie")) {
            other.GetComponentInParent<ZombiesControl>().SendMessage("ApplyPoison");
            Destroy(gameObject);
        } else if (other.CompareTag("Shield") || other.CompareTag("Ground")) {
            Destroy(gameObject);
        } else if (other.CompareTag("Target")) {
            other.SendMessage("AddPoison");
        }
    }
}
