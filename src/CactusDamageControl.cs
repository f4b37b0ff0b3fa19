/*
 * Applies a cactus's contact damage. Zombie colliders get SendDamage with the parent plant's
 * plantDamage, plus blood. In training stages, BulletZombie colliders get smoke, score a point,
 * are knocked back, and are removed after 0.6 s.
 */
using UnityEngine;

public class CactusDamageControl: MonoBehaviour
{
    public float plantDamage;

    public GameObject bloodZombie;

    public GameObject smoke;

    private GameObject canvas;

    void Start ()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        plantDamage = gameObject.GetComponentInParent<PlantsControl>().plantDamage;
    }


    void OnTriggerEnter2D(Collider2D other){
        if (other.CompareTag("Zombie"))
        {
            other.GetComponentInParent<ZombiesControl>().SendMessage("SendDamage", plantDamage);
            Instantiate(bloodZombie, transform.position, transform.rotation);
        }else if(other.CompareTag("BulletZombie") && canvas.GetComponent<CanvasTrainingStageControl>() != null)
        {
            Instantiate(smoke, other.transform.position, transform.rotation);
            canvas.GetComponent<CanvasTrainingStageControl>().AddScore(1);
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            other.GetComponent<Rigidbody2D>().AddForce(new Vector2(100f, 50f));
            // Disabling the bullet's collider stops it scoring again during the 0.6 s before
            // removal.
            other.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(other.gameObject, 0.6f);
        }
    }
}
