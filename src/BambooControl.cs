/*
 * Fires a bullet and a smoke puff from the spawn point each attack cycle while PlantsControl
 * reports isAttacking and not growing. Update starts one shoot coroutine at a time, using canShoot
 * as a lock, and shoot releases the lock when it finishes.
 */
using System.Collections;
using UnityEngine;

public class BambooControl : MonoBehaviour
{
    public float cooldownAttack;
    public GameObject bulletPrefab;
    public GameObject smokePrefab;
    public Transform spawnPoint;
    /// <summary>
    /// Reset whenever the plant stops attacking, so the next attack fires after 0.2 seconds instead
    /// of waiting out the cooldown.
    /// </summary>
    bool firstShoot = true;
    bool canShoot = true;

    void Update()
    {
        if (gameObject.GetComponent<PlantsControl>().isAttacking && !gameObject.GetComponent<PlantsControl>().growing)
        {
            if (canShoot)
            {
                StartCoroutine(shoot());
                canShoot = false;
            }
        }
        else
        {
            firstShoot = true;
        }
    }

    public IEnumerator shoot()
    {
        if (firstShoot)
        {
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            yield return new WaitForSeconds(0.2f);
            firstShoot = false;
        }
        else
        {
            // Later cycles take cooldownAttack minus 0.1 seconds in total; with cooldownAttack
            // 1.5, that is 1.2 plus 0.2, or 1.4 seconds per shot.
            yield return new WaitForSeconds(cooldownAttack - 0.3f);
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            yield return new WaitForSeconds(0.2f);
        }

        if (!canShoot)
        {
            // Checked again after the waits, so a target lost in the meantime yields no bullet,
            // yet canShoot is still released below.
            if (gameObject.GetComponentInParent<PlantsControl>().isAttacking)
            {
                GameObject newBullet = Instantiate(bulletPrefab, spawnPoint.position, Quaternion.identity);
                newBullet.transform.localScale = new Vector3(2f, 2f, 1);
                Instantiate(smokePrefab, spawnPoint.position, Quaternion.identity);
                GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot, 1);
            }

            canShoot = true;
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }

    }
}
