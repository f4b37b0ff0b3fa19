/*
 * A bomb that drops after 0.05 to 0.15 seconds, stops and flashes when it touches the ground, and
 * three seconds later spawns an explosion carrying 500 plant damage before removing itself.
 */
using UnityEngine;

public class BombItemControl : MonoBehaviour
{
    public GameObject flare;
    public GameObject explosion;

    void Start()
    {
        float tm = Random.Range(0.05f, 0.15f);
        Invoke("FallDown", tm);
    }

    void FallDown()
    {
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Ground"))
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Animation>().Play("RedFlash");
            // Disabling the CircleCollider2D means later ground contacts through it cannot
            // schedule another Explosion.
            GetComponent<CircleCollider2D>().enabled = false;
            flare.SetActive(true);
            Invoke("Explosion", 3f);
        }
    }

    void Explosion()
    {
        GameObject newExplosion = Instantiate(explosion, transform.position, Quaternion.identity);
        newExplosion.GetComponent<SmokeControl>().plantDamage = 500f;
        Destroy(gameObject);
    }
}
