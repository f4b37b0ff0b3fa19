/*
 * Lobs bullets in random arcs from the spawn point while the parent PlantsControl reports
 * isAttacking and not growing; one shot in four uses specialBullet. Update and shoot share
 * canShoot as a lock so only one coroutine runs at a time, and firstShoot shortens the delay
 * before the first shot of each attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BananaAttackBoundControl : MonoBehaviour
{
    public float cooldownAttack;
    public GameObject bulletPrefab;
    public GameObject specialBullet;
    public Transform spawnPoint;
    /// <summary>
    /// Bounds for the random force. Random.Range with ints excludes the maximum, so minX 50 and
    /// maxX 100 give 50 to 99, and equal bounds give that value.
    /// </summary>
    public int maxY;
    public int minY;
    public int maxX;
    public int minX;
    int rd;

    /// <summary>
    /// Public, so other code can change these; shoot fires only if canShoot is still false when its
    /// waits end.
    /// </summary>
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
        if (firstShoot)
        {
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            // The first shot comes 0.29 seconds after attacking starts; later ones wait
            // cooldownAttack minus 0.3 plus 0.29, so cooldownAttack 2 gives 1.99 seconds.
            yield return new WaitForSeconds(0.29f);
            firstShoot = false;
        }
        else
        {
            yield return new WaitForSeconds(cooldownAttack - 0.3f);
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            yield return new WaitForSeconds(0.29f);
        }

        if (!canShoot)
        {
            if (gameObject.GetComponentInParent<PlantsControl>().isAttacking)
            {
                // Integer range 1 to 4: values 2, 3 and 4 pick the normal bullet and 1 picks
                // specialBullet, a 25 percent chance.
                rd = Random.Range(1, 5);
                if (rd > 1)
                {
                    GameObject newBullet = Instantiate(bulletPrefab, spawnPoint.position, spawnPoint.rotation);
                    // Parented to this object, so the bullet moves with the plant and is destroyed
                    // along with it.
                    newBullet.transform.SetParent(transform);
                    newBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY)));
                }
                else
                {
                    GameObject newBullet = Instantiate(specialBullet, spawnPoint.position, spawnPoint.rotation);
                    newBullet.transform.SetParent(transform);
                    // Only the special bullet has its constraints cleared before the force is
                    // applied, leaving its rotation and position free.
                    newBullet.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    newBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY)));
                }
                
                GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot, 1);
            }

            canShoot = true;
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }
    }
}
