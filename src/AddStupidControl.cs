/*
 * Applies "ApplyStupid" to zombies or "AddStupid" to targets and is destroyed on those or on a
 * shield; other tags pass through untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddStupidControl : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Zombie"))
        {
            other.GetComponentInParent<ZombiesControl>().SendMessage("ApplyStupid");
            Destroy(gameObject);
        } else if (other.CompareTag("Shield"))
        {
            Destroy(gameObject);
        } else if (other.CompareTag("Target"))
        {
            other.SendMessage("AddStupid");
            Destroy(gameObject);
        }
    }
}
