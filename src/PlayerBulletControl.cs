/*
 * Player projectile. When it hits a zombie it sends plantDamage to the zombie's parent
 * ZombiesControl, spawns a hit effect and is destroyed after timeDes. When it hits a shield it
 * flashes the shield, bounces back, and is removed after 0.3 seconds.
 */
using UnityEngine;

public class PlayerBulletControl : MonoBehaviour {
	public float plantDamage;
	public GameObject effectPrefab;
	public float timeDes;

	void OnTriggerEnter2D (Collider2D other){
		if (other.CompareTag ("Zombie")) {
			other.GetComponentInParent<ZombiesControl> ().SendMessage ("SendDamage", plantDamage);
			Instantiate(effectPrefab,transform.position,transform.rotation);
			Destroy (gameObject, timeDes);
		} else if(other.CompareTag("Shield")){
			other.GetComponentInParent <ShieldControl> ().SendMessage ("Flash");
			GetComponent <Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
			// Lifting all constraints lets the deflected bullet move and spin freely under the
			// (-100, -50) push.
			GetComponent <Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			GetComponent <Rigidbody2D> ().AddForce (new Vector2 (-100f, -50f));
			Destroy (gameObject, 0.3f);
		}
	}

}
