/*
 * Moves a training target diagonally right and down, 1.5 units sideways per unit down, scaled by
 * speed. SendDamage destroys it at once with smoke, blood, one score point and a sound. Reaching
 * the ground instead plays a break animation and removes it after 0.9 seconds without scoring.
 */
using UnityEngine;

public class TargetCrossControl : MonoBehaviour {

    private GameObject canvas;
    public GameObject smoke;
    public GameObject bloodPrefab;
	// Use this for initialization
	void Start () {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
	}
	
	// Update is called once per frame
    public float speed;
	void Update () {
        transform.Translate(Vector2.right * Time.deltaTime * 1.5f * speed);
        transform.Translate(Vector2.down * Time.deltaTime * speed);
	}

    public void SendDamage() {
        Instantiate(smoke, new Vector2(transform.position.x, transform.position.y - 0.4f), Quaternion.identity);
        Instantiate(bloodPrefab, new Vector2(transform.position.x, transform.position.y - 0.4f), Quaternion.identity);
        canvas.GetComponent<CanvasTrainingStageControl>().AddScore(1);
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[9], 1);
        Destroy(gameObject);    
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
            // The collider is switched off first so nothing can hit the target again during the
            // 0.9-second break.
            GetComponent<BoxCollider2D>().enabled = false;
            Destroy(gameObject, 0.9f);
            GetComponent<Animation>().Play("TargetBroken");
            speed = 0;
        }
    }
}
