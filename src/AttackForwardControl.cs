/*
 * Fires a straight bullet along +x with force vBullet while the parent plant attacks and is not
 * growing. Update starts one shoot coroutine at a time, gated by canShoot, and sets firstShoot
 * again when the plant stops, so a fresh attack fires after 0.29 s; later shots wait
 * cooldownAttack - 0.01 s, e.g. 1.99 s for a cooldown of 2. Each shot plays the plant's shoot
 * sound through the canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AttackForwardControl : MonoBehaviour
{
	public float cooldownAttack;
	public GameObject bulletPrefab;
	public Transform spawnPoint;
	public GameObject effectBulletPrefab;
	int lvEffectDamage;
	int rd;
	public int vBullet;


	public bool firstShoot = true;
	public bool canShoot = true;

	void Update()
	{
		if (gameObject.GetComponentInParent<PlantsControl>().isAttacking && !gameObject.GetComponentInParent<PlantsControl>().growing)
		{
			if (canShoot)
			{
				StartCoroutine(shoot());
				canShoot = false;
			}
		} else
		{
			firstShoot = true;
		}

		lvEffectDamage = gameObject.GetComponent<PlantsControl>().lvEffect;
	}

	public IEnumerator shoot()
	{
		// at the first time go very fast after that the cooldown of attack will start
		if (firstShoot)
		{
			transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking);
			yield return new WaitForSeconds(0.29f);
			firstShoot = false;
		}
		else
		{
			// the cooldown of the attack
			yield return new WaitForSeconds(cooldownAttack - 0.3f);
			transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking);
			yield return new WaitForSeconds(0.29f);
		}

		

		// fire the bullet
		if (!canShoot) {
			// Rechecked after the waits, so a plant that stopped attacking meanwhile fires nothing
			// but still resets canShoot below.
			if (transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking) {
				// The bullet uses identity rotation, unlike the effect bullet, which takes
				// spawnPoint's rotation.
				GameObject bulletThis = Instantiate(bulletPrefab, spawnPoint.position, Quaternion.identity);
				bulletThis.GetComponent<Rigidbody2D>().AddForce(new Vector2(vBullet, 0));
				bulletThis.transform.parent = transform;

				// rd is 1 to 5, so lvEffectDamage 3 adds the effect when rd is 1, 2 or 3, a 60%
				// chance.
				rd = Random.Range(1, 6);
				if (lvEffectDamage != 0 && rd <= lvEffectDamage)
				{
					GameObject bulletEffect = Instantiate(effectBulletPrefab, spawnPoint.position, spawnPoint.rotation);
					bulletEffect.transform.parent = bulletThis.transform;
				}

				GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot);
			}
			canShoot = true;
			transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
		}
	}
}
