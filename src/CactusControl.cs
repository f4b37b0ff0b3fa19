/*
 * Times a cactus plant's attack. While PlantsControl is attacking and not growing, one shoot
 * coroutine runs at a time: it sets Attack, plays the shot sound, and clears Attack after 0.29 s.
 * The first attack is immediate, and later ones first wait cooldownAttack minus 0.3 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CactusControl: MonoBehaviour
{
    public float cooldownAttack;
	
	private bool firstShoot = true;

	private bool canShoot = true;

	void Update () {
		if (gameObject.GetComponent<PlantsControl> ().isAttacking == true && gameObject.GetComponent<PlantsControl> ().growing == false) {
			if (canShoot)
			{
				StartCoroutine(shoot());
				canShoot = false;
			}
			
		} else 
		{
			// Leaving the attack state resets firstShoot, so the next engagement attacks at once
			// without the cooldown wait.
			firstShoot = true;
		}
	}

	public IEnumerator shoot()
	{
		if (firstShoot) 
		{
			gameObject.GetComponent<Animator> ().SetBool ("Attack", gameObject.GetComponent<PlantsControl> ().isAttacking);
			firstShoot = false;
		} else 
		{
			yield return new WaitForSeconds(cooldownAttack - 0.3f);
			gameObject.GetComponent<Animator> ().SetBool ("Attack", gameObject.GetComponent<PlantsControl> ().isAttacking);
		}
		GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot, 1f);
        yield return new WaitForSeconds(0.29f);
        // canShoot is false whenever Update started this coroutine, so this re-arms the next
        // attack and clears Attack on the nearest Animator from this object upward.
        if(canShoot == false)
        {
            canShoot = true;
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }
	}
}
