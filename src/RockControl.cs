/*
 * Controls a falling rock: it damages the first Plant it touches and bounces off, then once
 * grounded freezes in place and fades out over three seconds before destroying itself. istrigger
 * separates a rock that has hit a plant from one that has not.
 */
using UnityEngine;

public class RockControl : MonoBehaviour {
    private bool isGrounded;
    private float timeColor;

    private Rigidbody2D rgbd;
    private Animator anim;

    public GameObject bloodPlant;
    public int damage;

    public bool istrigger;
	// Use this for initialization
	void Start () {
        rgbd = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        timeColor = 3;
        // After 0.85 seconds a rock that has not hit a plant is treated as landed; one that has
        // hit a plant waits for its Ground contact instead.
        Invoke("OnGround", 0.85f);
	}
	
	// Update is called once per frame
	void Update () {
        if (isGrounded) {
            timeColor -= Time.deltaTime;
            // Alpha falls linearly with timeColor/3, for example 1.5 seconds left gives alpha 0.5.
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 * timeColor/3);

            if (timeColor < 0) {
                Destroy(gameObject);
            }
        }
	}
    private void OnGround() {
        if (!istrigger) {
            isGrounded = true;
            rgbd.constraints = RigidbodyConstraints2D.FreezeAll;
            anim.enabled = false;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Plant") && !istrigger) {
            other.SendMessage("ApplyDamage", damage);
            Instantiate(bloodPlant, transform.position, transform.rotation);
            rgbd.velocity = new Vector2(0, 0);
            // The bounce gets a random sideways push between -100 and 100 and a fixed upward push
            // of 100.
            rgbd.AddForce(new Vector2(Random.Range(-100, 100), 100));
            anim.enabled = false;
            istrigger = true;
        }
        if (other.CompareTag("Ground") && istrigger) {
            isGrounded = true;
            rgbd.constraints = RigidbodyConstraints2D.FreezeAll;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}
