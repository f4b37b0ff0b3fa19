/*
 * When the bullet hits a Plant, sends ApplyDamage with damage, spawns blood at the bullet and
 * destroys the bullet. Any other tag leaves it untouched.
 */
using UnityEngine;

public class ZombieBulletControl : MonoBehaviour
{
    public GameObject bloodPlant;
    public int damage;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Plant"))
        {            
            other.SendMessage("ApplyDamage", damage);
            GameObject blood = Instantiate(bloodPlant, transform.position, transform.rotation) as GameObject;
            Destroy(this.gameObject);
        }
    }
}
