/*
 * Spawns a bullet prefab at spawnPoint with a random upward push whenever the plant's
 * PlantsControl is attacking and not growing. Update starts one shoot coroutine at a time,
 * clearing canShoot until it finishes; the coroutine waits the cooldown, sets the Attack
 * animation, waits 0.29 seconds, spawns, then resets canShoot and Attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CreateFruitControl : MonoBehaviour {

	public float cooldownCreate;
	public bool canShoot = true;
	public GameObject bulletPrefab;
	public Transform spawnPoint;
	GameObject canvas;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<PlantsControl> ().isAttacking = true;
		canvas = GameObject.FindGameObjectWithTag ("Canvas");

		if (canvas.GetComponent<CanvasTrainingStageControl> () != null) {
			// The integer overload excludes the top value, so training stages get a whole-number
			// cooldown from 6 to 11 seconds.
			cooldownCreate = Random.Range (6, 12);
		}
		canShoot = true;
	}
	void Update () {
		
		if(gameObject.GetComponentInParent<PlantsControl> ().isAttacking && !gameObject.GetComponentInParent<PlantsControl>().growing && canShoot) {
			StartCoroutine (shoot ());
			canShoot = false;
		}
	}

	public IEnumerator shoot() {
		yield return new WaitForSeconds (cooldownCreate);
		gameObject.GetComponentInParent<Animator> ().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
		yield return new WaitForSeconds (0.29f);
		// If something set canShoot back to true during the waits, this cycle spawns nothing and
		// leaves the Attack flag as it is.
		if (!canShoot) {
			if (gameObject.GetComponentInParent<PlantsControl> ().isAttacking) {
				GameObject bullet = (GameObject)Instantiate (bulletPrefab, spawnPoint.position, spawnPoint.rotation);
				bullet.GetComponent<Rigidbody2D>().AddForce (new Vector2 (Random.Range (-100, 100), Random.Range (100, 150)));
				bullet.transform.SetParent (transform);
				GetComponent<PlantsControl> ().canvas.GetComponent<AudioSource> ().PlayOneShot (GetComponent<PlantsControl> ().audioShoot, 1f);
			}

			if (canvas.GetComponent<CanvasTrainingStageControl> () != null) {
				cooldownCreate = Random.Range (6, 12);
			}
			canShoot = true;
			gameObject.GetComponentInParent<Animator> ().SetBool("Attack", false);
		}
	}
}
