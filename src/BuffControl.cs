/*
 * Runs a plant's repeating buff pulse. Each Update checks the sibling PlantsControl: while it is
 * attacking and not growing, one shoot coroutine is started, and canShoot blocks new ones until
 * that coroutine finishes. The coroutine sets the Attack animation and turns on the range object's
 * CircleCollider2D for about 0.29 s, so BuffRangeControl on that object can reach plants, then
 * turns it off. The first pulse after attacking begins fires at once with a sound, and later
 * pulses wait cooldownAttack minus 0.3 s first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuffControl: MonoBehaviour
{
    public float cooldownAttack;

	private Animator anim;

	public GameObject range;

    public int healthIndexAdded;
    
    private bool firstShoot = true;

    private bool canShoot = true;

    void Start()
	{
		anim = GetComponent<Animator> ();

        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");

        // When the canvas carries CanvasControl the plant starts in the attacking state, so pulses
        // begin as soon as growing is false.
        if (canvas.GetComponent<CanvasControl>() != null)
        {
            gameObject.GetComponent<PlantsControl>().isAttacking = true;
        }
    }

    void Update()
	{
		if (gameObject.GetComponent<PlantsControl> ().isAttacking == true && gameObject.GetComponent<PlantsControl> ().growing == false) 
		{
            if(canShoot)
            {
                StartCoroutine(shoot());
                canShoot = false;
            }
			
		} 
		else 
		{
            // Leaving the attack state resets firstShoot, so the next engagement pulses at once
            // without the cooldown wait.
            firstShoot = true;
		}

    }

    public IEnumerator shoot()
    {
        if(firstShoot)
        {
            anim.SetBool("Attack", gameObject.GetComponent<PlantsControl>().isAttacking);

            range.GetComponent<CircleCollider2D>().enabled = true;
            GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot, 1f);
            yield return new WaitForSeconds(0.29f);
            firstShoot = false;
        } else
        {
            // Example: cooldownAttack 2 gives a 1.7 s wait plus the 0.29 s window, about 2 s per
            // pulse.
            yield return new WaitForSeconds(cooldownAttack - 0.3f);

            anim.SetBool("Attack", gameObject.GetComponent<PlantsControl>().isAttacking);

            range.GetComponent<CircleCollider2D>().enabled = true;

            yield return new WaitForSeconds(0.29f);
        }

        // canShoot is false here whenever Update started this coroutine. Clearing it closes the
        // window and lets the next pulse start, and Attack is reset on the nearest Animator found
        // from this object upward.
        if(canShoot == false)
        {
            range.GetComponent<CircleCollider2D>().enabled = false;
            canShoot = true;
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }
    }
}
