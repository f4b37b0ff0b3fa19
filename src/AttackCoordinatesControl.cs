/*
 * Drops a coordinate marker at the spawn point at the start of each shoot coroutine, then after a
 * short delay spawns a bullet there, parented to this plant, with no force applied by this class.
 * Update starts one coroutine at a time, gated by canShoot, and sets firstShoot again whenever the
 * plant stops attacking or is growing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AttackCoordinatesControl : MonoBehaviour
{
    public float cooldownAttack;
    public GameObject bulletPrefab;
    public Transform spawnPoint;
    public GameObject effectBulletPrefab;
    int lvEffectDamage;
    int rd;
    public GameObject coordinate;

    bool firstShoot = true;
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
        }
        else
        {
            firstShoot = true;
        }

        lvEffectDamage = gameObject.GetComponent<PlantsControl>().lvEffect;
    }

    public IEnumerator shoot()
    {
        // The marker spawns even if the plant stops attacking before the bullet would fire.
        Instantiate(coordinate, spawnPoint.position, Quaternion.identity);

        // at the first time go very fast after that the cooldown of attack will start
        if (firstShoot)
        {
            transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            yield return new WaitForSeconds(0.09f);
            firstShoot = false;
        }
        else
        {
            // the cooldown of the attack
            yield return new WaitForSeconds(cooldownAttack - 0.3f);
            transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            // Later shots wait cooldownAttack - 0.3 + 0.09 s in all; with cooldownAttack 2 that is
            // 1.79 s.
            yield return new WaitForSeconds(0.09f);
        }

        

        // fire the bullet
        if (!canShoot)
        {
            // Rechecked after the waits: if attacking ended meanwhile, no bullet is made, but
            // canShoot is still restored and the Attack flag cleared.
            if (transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking)
            {
                GameObject bulletThis = Instantiate(bulletPrefab, spawnPoint.position, spawnPoint.rotation);
                bulletThis.transform.parent = transform;

                // rd is 1 to 5, so the effect bullet appears lvEffectDamage times in 5; at level 5
                // it is always added.
                rd = Random.Range(1, 6);
                if (lvEffectDamage != 0 && rd <= lvEffectDamage)
                {
                    GameObject bulletEffect = Instantiate(effectBulletPrefab, spawnPoint.position, spawnPoint.rotation);
                    bulletEffect.transform.parent = bulletThis.transform;
                }

                GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot);
            }
            // canShoot turns true only here, which keeps Update from starting a second coroutine
            // while this one waits.
            canShoot = true;
            transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }
    }
}
