/*
 * Handles the explosion's trigger contacts. A ProtectivePlant plays its Def animation and disables
 * this collider, which blocks any further hits. A plain Plant receives ApplyDamage with damage and
 * shows blood.
 */
using UnityEngine;

public class ZombieExplosionControl : MonoBehaviour
{
    public GameObject bloodPlant;
    public int damage;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("ProtectivePlant"))
        {
            other.GetComponentInParent<Animator>().SetTrigger("Def");
            // Turning off the collider means plants reached after the protective one take no
            // damage.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;           
        }
        else if (other.CompareTag("Plant"))
        {
            other.SendMessage("ApplyDamage", damage);
            GameObject blood = Instantiate(bloodPlant, transform.position, transform.rotation) as GameObject;
        }
    }
}
