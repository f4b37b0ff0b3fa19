/*
 * Stuns what a projectile touches: zombies get "ApplyStun", targets and bins "AddStun", and
 * shields only absorb it. In all four cases a smoke prefab spawns at the touched collider and the
 * projectile is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddStunControl : MonoBehaviour
{
    public GameObject smoke;

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Zombie")) {
            other.GetComponentInParent<ZombiesControl>().SendMessage("ApplyStun");
            Instantiate(smoke, other.transform.position, Quaternion.identity);
            Destroy(gameObject);
        } else if (other.CompareTag("Shield")) {
            Instantiate(smoke, other.transform.position, Quaternion.identity);
            Destroy(gameObject);
        } else if (other.CompareTag("Target")) {
            other.SendMessage("AddStun");
            Instantiate(smoke, other.transform.position, Quaternion.identity);
            Destroy(gameObject);
        } else if(other.CompareTag("Bin"))
        {
            // Bins take the message on their parent TargetTraningControl rather than on the
            // touched collider.
            other.GetComponentInParent<TargetTraningControl>().SendMessage("AddStun");
            Instantiate(smoke, other.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
