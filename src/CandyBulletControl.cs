/*
 * On touching a Plant, heals it by sending AddHealth with plantHealth to its parent PlantsControl
 * and spawns an effect. The bullet itself is not destroyed here.
 */
using UnityEngine;

public class CandyBulletControl: MonoBehaviour
{
    public float plantHealth;

    public GameObject effectPrefab;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Plant"))
        {
            other.GetComponentInParent<PlantsControl>().SendMessage("AddHealth", plantHealth);

            Instantiate(effectPrefab, other.transform.position, other.transform.rotation);
        }
    }
}
