/*
 * Handles the training-stage bullet. A hit on a Plant takes one point off the score through
 * CanvasTrainingStageControl, spawns blood and destroys the bullet. A hit on a Shield spawns
 * smoke, bounces the bullet right and up, and destroys it 0.6 seconds later. Ice makes the bullet
 * kinematic and disables its collider.
 */
using UnityEngine;

public class ZombieBulletTrainingControl : MonoBehaviour
{
    GameObject canvas;
    public GameObject bloodPlant;
    public GameObject smoke;
    private void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Plant"))
        {
            canvas.GetComponent<CanvasTrainingStageControl>().AddScore(-1);
            GameObject blood = Instantiate(bloodPlant, transform.position, transform.rotation) as GameObject;
            Destroy(this.gameObject);
        }
        else if (other.CompareTag("Shield"))
        {
            GameObject sm = Instantiate(smoke, transform.position, transform.rotation) as GameObject;
            // Velocity is zeroed before the force is added, so the bounce does not depend on how
            // fast the bullet came in.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, 50));
            // The collider is disabled so the bullet cannot score a hit during the 0.6 seconds
            // before it is destroyed.
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(this.gameObject, 0.6f);
        }
    }

    public void Ice()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<CircleCollider2D>().enabled = false;
    }
}
