/*
 * Trigger on a plant's defending child. Once the parent plant has finished growing, it knocks back
 * zombie rocks that enter and flags bomb zombies that reach it, playing the parent's shot sound
 * and defend animation for both.
 */
using UnityEngine;

public class PlantDefendControl : MonoBehaviour {
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag ("BulletZombie") && !GetComponentInParent<PlantsControl>().growing) {
			gameObject.GetComponentInParent <Animator> ().SetTrigger ("Def");
			// Velocity is zeroed before the push, so the rock's new motion comes only from the
			// (-100, 350) force and not from the speed it arrived with.
			other.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
			other.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-100f, 350f));
			GetComponentInParent<PlantsControl> ().canvas.GetComponent<AudioSource> ().PlayOneShot (GetComponentInParent<PlantsControl> ().audioShoot, 1.0F);
		}else if (other.CompareTag ("BombZombie") && !GetComponentInParent<PlantsControl>().growing) {
			gameObject.GetComponentInParent <Animator> ().SetTrigger ("Def");
			other.GetComponentInParent<ZombieExplosiveControl> ().triggerProtectivePlant = true;
			GetComponentInParent<PlantsControl> ().canvas.GetComponent<AudioSource> ().PlayOneShot (GetComponentInParent<PlantsControl> ().audioShoot, 1.0F);
		}

	}
	void OnTriggerExit2D(Collider2D other){
		if (other.CompareTag ("BulletZombie") && !GetComponentInParent<PlantsControl>().growing) {
			// On leaving, the rock's circle collider is turned off so it cannot strike again; the
			// null check lets bullets without RockControl skip the flag.
			other.GetComponent<CircleCollider2D> ().enabled = false;
			if (other.GetComponent<RockControl> () != null) {
				other.GetComponent<RockControl> ().istrigger = true;
			}
		}
	}
}
