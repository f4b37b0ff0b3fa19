/*
 * Fires up to four bullets per volley from a plant, one per assigned spawn point: right, left, up
 * and diagonally up-right, each pushed with force vBullet on its axes. Unassigned spawn points are
 * skipped. Update starts one coroutine at a time via canShoot; the first shot after each attack
 * start comes after 0.29 s, later ones after cooldownAttack - 0.01 s. There is no effect-level
 * roll: when the effect prefab is set, the first two bullets get it on every shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AttackDirectionsControl : MonoBehaviour
{
    public float cooldownAttack;
    public GameObject bulletPrefab;
    public Transform spawnPoint;
    public Transform spawnPoint1;
    public Transform spawnPoint2;
    public Transform spawnPoint3;
    public GameObject effectBulletPrefab;
    /// <summary>
    /// Force per axis added to each bullet; the left bullet uses its negation, so its sign flips
    /// all directions.
    /// </summary>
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
        }
        else
        {
            firstShoot = true;
        }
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

        // fire the bullets
        if (!canShoot)
        {
            if (transform.gameObject.GetComponentInParent<PlantsControl>().isAttacking)
            {
                if (spawnPoint != null)
                {
                    GameObject bulletThis = Instantiate(bulletPrefab, spawnPoint.position, spawnPoint.rotation);
                    bulletThis.GetComponent<Rigidbody2D>().AddForce(new Vector2(vBullet, 0));
                    bulletThis.transform.parent = transform;

                    if (effectBulletPrefab != null)
                    {
                        GameObject bulletEffect = Instantiate(effectBulletPrefab, spawnPoint.position, spawnPoint.rotation);
                        bulletEffect.transform.parent = bulletThis.transform;
                    }

                }

                if (spawnPoint1 != null)
                {
                    // Every bullet takes spawnPoint's rotation, not its own spawn point's, so
                    // these branches also need spawnPoint assigned.
                    GameObject bulletThis1 = Instantiate(bulletPrefab, spawnPoint1.position, spawnPoint.rotation);
                    bulletThis1.GetComponent<Rigidbody2D>().AddForce(new Vector2(-vBullet, 0));
                    bulletThis1.transform.parent = transform;

                    if (effectBulletPrefab != null)
                    {
                        GameObject bulletEffect1 = Instantiate(effectBulletPrefab, spawnPoint1.position, spawnPoint.rotation);
                        bulletEffect1.transform.parent = bulletThis1.transform;
                    }
                }

                if (spawnPoint2 != null)
                {
                    GameObject bulletThis2 = Instantiate(bulletPrefab, spawnPoint2.position, spawnPoint.rotation);
                    bulletThis2.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, vBullet));
                    // The upward bullet is rotated 90 degrees about z to match its upward push.
                    bulletThis2.GetComponent<Transform>().Rotate(new Vector3(0, 0, 90));
                    bulletThis2.transform.parent = transform;
                }

                if (spawnPoint3 != null)
                {
                    GameObject bulletThis3 = Instantiate(bulletPrefab, spawnPoint3.position, spawnPoint.rotation);
                    // Equal x and y force gives a 45-degree path, matching the 45-degree turn; the
                    // total force is about 1.41 times vBullet.
                    bulletThis3.GetComponent<Rigidbody2D>().AddForce(new Vector2(vBullet, vBullet));
                    bulletThis3.GetComponent<Transform>().Rotate(new Vector3(0, 0, 45));
                    bulletThis3.transform.parent = transform;
                }

                // One shot sound plays per volley, however many bullets spawned.
                GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot);
            }
            // Restored even when no bullets fired, so Update can start the next coroutine.
            canShoot = true;
            transform.gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }
    }
}
