/*
 * On 2D trigger contact, freezes zombies, bullet zombies and bins by notifying their controller,
 * spawning an ice prefab there and playing this object's AudioSource, without destroying this
 * object; only a "Target" hit forwards "SendDamage" and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddIceControl : MonoBehaviour
{
    public GameObject icePrefab;


    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Zombie")) {
            other.GetComponentInParent<ZombiesControl>().SendMessage("Ice");
            Instantiate(icePrefab, other.GetComponentInParent<ZombiesControl>().groundCheck.position, Quaternion.identity);
            GetComponent<AudioSource>().Play();
        } else if (other.CompareTag("BulletZombie")) {
            // Only bullet zombies carrying ZombieBulletTrainingControl are frozen; the bullet's
            // own Animator is stopped and its parent zombie is iced too, so one hit spawns two ice
            // prefabs.
            if(other.GetComponent<ZombieBulletTrainingControl>() != null)
            {
                other.GetComponent<ZombieBulletTrainingControl>().SendMessage("Ice");
                other.GetComponent<Animator>().enabled = false;
                Instantiate(icePrefab, other.transform.position, Quaternion.identity);
                other.GetComponentInParent<ZombiesControl>().SendMessage("Ice");
                Instantiate(icePrefab, other.GetComponentInParent<ZombiesControl>().transform.position, Quaternion.identity);

                GetComponent<AudioSource>().Play();
            }
        } else if (other.CompareTag("Target")) {
            other.SendMessage("SendDamage");
            Destroy(gameObject);
        } else if (other.CompareTag("Bin")) {
            other.GetComponentInParent<TargetTraningControl>().AddIce();
            Instantiate(icePrefab, other.transform.position, Quaternion.identity);
            GetComponent<AudioSource>().Play();
        }
    }
}
