/*
 * Resolves a plant bullet's hits: damage to Zombie, deflection off Shield, and hits on training
 * Target and Bin objects. It copies damage from the parent PlantsControl in Start and unparents
 * itself 0.1 s later so it travels on its own. A deflection zeroes velocity, drops all
 * constraints, pushes the bullet down and left, and disables its collider so it cannot hit again
 * before it is destroyed.
 */
using UnityEngine;

public class BulletControl: MonoBehaviour
{
    public float plantDamage;

    public GameObject bloodZombie;

    public bool coordinatesBullet;

    void Start()
	{
        plantDamage = gameObject.GetComponentInParent<PlantsControl>().plantDamage;

        Invoke("OutTransform", 0.1f);
    }
    
    void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag ("Zombie")) {
			other.GetComponentInParent<ZombiesControl> ().SendMessage ("SendDamage", plantDamage);
			Instantiate (bloodZombie, transform.position, transform.rotation);
			Destroy (gameObject);
		} else if (other.CompareTag ("Shield") && coordinatesBullet == false) {
			other.GetComponentInParent<ShieldControl> ().SendMessage ("Flash");

            // A bullet without a Rigidbody2D skips the knock-back; it only loses its collider and
            // vanishes after 0.3 s.
            if(GetComponent<Rigidbody2D>() != null)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-100f, -50f));
            }

            gameObject.GetComponent<CircleCollider2D>().enabled = false;
			Destroy (gameObject, 0.3f);
		} else if(other.CompareTag("Target")) 
		{
			// The target receives SendDamage before the kind check, so every Target hit registers
			// whatever its kind.
			other.SendMessage ("SendDamage");
            
            // Targets lacking TargetTraningControl, or whose kindTarget is 2, remove the bullet at
            // once. Any other target gets blood and a deflection.
            if(other.GetComponent<TargetTraningControl>() != null && other.GetComponent<TargetTraningControl>().kindTarget != 2)
            {
                Instantiate(bloodZombie, transform.position, transform.rotation);

                if (GetComponent<Rigidbody2D>() != null)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(-100f, -50f));
                }

                gameObject.GetComponent<CircleCollider2D>().enabled = false;
                Destroy(gameObject, 0.6f);
            } else
            {
                Destroy(gameObject);
            }

           
		} else if (other.CompareTag ("Bin")) 
		{
			other.SendMessage ("SendDamage");
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-100f, -50f));

            gameObject.GetComponent<CircleCollider2D>().enabled = false;
			Destroy (gameObject, 0.6f);
		}
	}

	void OutTransform()
	{
		transform.parent = null;
    }
}
