/*
 * While the parent PlantsControl is attacking and not growing, starts the shoot coroutine at most
 * once per cooldownAttack seconds. canShoot acts as the gate, and ResetAttack reopens it. shoot
 * sets the Attack animator bool, plays the shoot sound on the canvas AudioSource, and clears the
 * parent animator's Attack bool one second later.
 */
using System.Collections;
using UnityEngine;

public class WindAttackControl : MonoBehaviour
{
    public float cooldownAttack;
    bool canShoot = true;
    void Update()
    {
        if (gameObject.GetComponentInParent<PlantsControl>().isAttacking == true && gameObject.GetComponentInParent<PlantsControl>().growing == false && canShoot == true)
        {
            StartCoroutine(shoot());
            Invoke("ResetAttack", cooldownAttack);
            // The gate is closed in the same frame, so Update cannot start a second coroutine
            // before ResetAttack runs.
            canShoot = false;
        }
    }

    public IEnumerator shoot()
    {
        gameObject.GetComponent<Animator>().SetBool("Attack", gameObject.GetComponent<PlantsControl>().isAttacking);
        GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot, 1f);
        yield return new WaitForSeconds(1f);
        gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
    }

    void ResetAttack()
    {
        canShoot = true;
    }
}
