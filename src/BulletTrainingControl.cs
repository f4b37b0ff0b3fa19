/*
 * A training-stage bullet that cancels zombie bullets. On touching BulletZombie it spawns smoke
 * there, adds one point, plays listAudioObject[7] through the canvas, and then removes both
 * bullets.
 */
using UnityEngine;

public class BulletTrainingControl: MonoBehaviour
{
    public GameObject smoke;

    private GameObject canvas;

    void Start ()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        // Unparented after 0.1 s so it no longer follows the transform of whatever spawned it.
        Invoke("OutTransform", 0.1f);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("BulletZombie"))
        {
            Instantiate(smoke, other.transform.position, Quaternion.identity);
			canvas.GetComponent<CanvasTrainingStageControl>().AddScore(1);
			canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[7], 1f);
			Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    void OutTransform()
    {
        transform.parent = null;
    }
}
