/*
 * Knocks back what a projectile touches: zombies get "KnockBack", targets get "AddKnock" with 1
 * and shields simply absorb it, and in each of these cases the projectile is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddKnockControl : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Zombie")) {
            other.GetComponentInParent<ZombiesControl>().SendMessage("KnockBack");
            Destroy(gameObject);
        } else if (other.CompareTag("Shield")) {
            Destroy(gameObject);
        } else if (other.CompareTag("Target")) {
            other.SendMessage("AddKnock", 1);
            Destroy(gameObject);
        } else if (other.CompareTag("BulletZombie"))
        {
            GameObject saveInfo = GameObject.FindGameObjectWithTag("Canvas");
            // Bullet zombies are only knocked away when the canvas carries
            // CanvasTrainingStageControl: it scores 1, plays clips 7 and 8, flings the bullet,
            // disables its collider against repeat hits and removes it after 0.6 s.
            if(saveInfo.GetComponent<CanvasTrainingStageControl>() != null)
            {
                saveInfo.GetComponent<CanvasTrainingStageControl>().AddScore(1);
                saveInfo.GetComponent<AudioSource>().PlayOneShot(saveInfo.GetComponent<CanvasTrainingStageControl>().listAudioObject[7], 1f);
                saveInfo.GetComponent<AudioSource>().PlayOneShot(saveInfo.GetComponent<CanvasTrainingStageControl>().listAudioObject[8], 1f);
                // Destroy is deferred to the end of the frame, so the lines below still run.
                Destroy(gameObject);
                other.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                other.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, 50));
                other.GetComponent<CircleCollider2D>().enabled = false;
                Destroy(other.gameObject, 0.6f);
            }
        }
    }
}
