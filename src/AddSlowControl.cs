/*
 * Slows zombies via "SlowSpeed" or targets via "AddSlow", and is destroyed on either of those or
 * on touching a shield or the ground.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddSlowControl : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Zombie")) {
            other.GetComponentInParent<ZombiesControl>().SendMessage("SlowSpeed");
            Destroy(gameObject);
        } else if (other.CompareTag("Shield") || other.CompareTag("Ground")) {
            Destroy(gameObject);
        } else if (other.CompareTag("Target")) {
            other.SendMessage("AddSlow");
            Destroy(gameObject);
        }
    }
}
