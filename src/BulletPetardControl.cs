/*
 * A petard that, after landing on Ground while falling, freezes in place, stops its animation and
 * collider, and explodes 3 s later by spawning explosionPrefab.
 */
using UnityEngine;

public class BulletPetardControl: MonoBehaviour
{
    public bool isGrounded;

    public GameObject explosionPrefab;

	private Rigidbody2D rgbd;

	private Animator anim;

	void Start()
	{
		rgbd = GetComponent<Rigidbody2D> ();

		anim = GetComponent<Animator> ();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
			// Requiring a negative vertical velocity ignores Ground contacts while moving up or
			// level, so only a landing arms the fuse.
			if(rgbd.velocity.y < 0) 
			{
				isGrounded = true;
				rgbd.constraints = RigidbodyConstraints2D.FreezeAll;
				anim.enabled = false;
				gameObject.GetComponent<CircleCollider2D> ().enabled = false;
				Invoke ("Explosive", 3f);
			}
            
        }

    }

    void Explosive()
    {
        Instantiate(explosionPrefab, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
