/*
 * Flies a spawned rocket upward with speed growing each frame, then after three seconds jumps it
 * to ten units above the parent RocketControl's posAttack, flips it and lets gravity drop it. It
 * explodes on a zombie at any time, but on the ground only once falling.
 */
using UnityEngine;

public class RocketMiniControl : MonoBehaviour {
    private Rigidbody2D rgbd;
    public bool fall;
    public GameObject explosivePrefab;
	// Use this for initialization
	void Start () {
        rgbd = GetComponent<Rigidbody2D>();
        rgbd.velocity = new Vector2(0, 0.5f);
        Invoke("RocketFall", 3);
	}
	
	// Update is called once per frame
	void Update () {
	    if (!fall)
        {
            // Multiplying by 1 + deltaTime each frame grows the speed roughly exponentially, close
            // to 2.7 times per second at high frame rates.
            rgbd.velocity = new Vector2(0, rgbd.velocity.y * (1 + Time.deltaTime));
        }			
	}
    private void RocketFall()
    {
        fall = true;
        rgbd.velocity = new Vector2(0, 0);
        // A maxDistanceDelta of 10000 makes MoveTowards a direct jump to the target point.
        transform.position = Vector3.MoveTowards(transform.position, new Vector2(gameObject.GetComponentInParent<RocketControl>().posAttack.position.x, gameObject.GetComponentInParent<RocketControl>().posAttack.position.y + 10), 10000);
        //rotate the transform
        gameObject.GetComponent<Transform>().Rotate(new Vector3(0, 0, 180));
        rgbd.gravityScale = 1;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("Zombie") || (other.CompareTag("Ground") && fall))
        {
            GameObject masteredWeapon2 = Instantiate(explosivePrefab, transform.position, transform.rotation) as GameObject;
            //defining the parent
            masteredWeapon2.transform.SetParent(transform.parent);
            Destroy(gameObject);
        }
    }
}
