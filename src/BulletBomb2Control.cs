/*
 * A bomb shell that explodes on touching Ground. It spawns the explosive prefab, passes on the
 * damage copied from the owning PlantsControl in Start, and destroys itself.
 */
using UnityEngine;

public class BulletBomb2Control: MonoBehaviour
{
    public GameObject explosivePrefab;
    public float plantDamage;

    void Start()
    {
        plantDamage = GetComponentInParent<PlantsControl>().plantDamage;
        // The 0.2 s delay lets Start read plantDamage from the parent plant first. Detaching
        // afterwards stops the shell following the plant's transform.
        Invoke("OutTransform", 0.2f);
    }

    void OutTransform()
    {
        transform.parent = null;
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Ground"))
        {
            GameObject explosiveObject = Instantiate(explosivePrefab, transform.position, transform.rotation) as GameObject;
            // The shell is normally already unparented here, so this parent is null unless Ground
            // is hit within the first 0.2 s.
            explosiveObject.transform.parent = transform.parent;
            explosiveObject.GetComponent<SmokeControl>().plantDamage = plantDamage;
            Destroy(gameObject);
        }
    }
}
