/*
 * Sends ApplyDamage, with the parent ZombiesControl's zombieDamage, to each Plant this trigger
 * touches, and spawns blood on that plant.
 */
using UnityEngine;

public class WeaponZombieControl : MonoBehaviour
{
    public GameObject bloodPlant;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Plant"))
        {
            other.SendMessage("ApplyDamage", gameObject.GetComponentInParent<ZombiesControl>().zombieDamage);
            GameObject blood = Instantiate(bloodPlant, other.transform.position, transform.rotation) as GameObject;
        }
    }
}
