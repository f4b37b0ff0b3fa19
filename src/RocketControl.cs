/*
 * Fires rockets while the parent PlantsControl reports an attack and is not growing. Update starts
 * the shoot coroutine once per cycle by clearing canShoot, and the coroutine sets it back when
 * done. Each cycle spawns the coordinate marker at posAttack, whose position SightRocketControl
 * keeps on a zombie while canShoot is false.
 */
using UnityEngine;
using System.Collections;

public class RocketControl : MonoBehaviour
{
    public float cooldownAttack;
    public GameObject bulletPrefab;
    public Transform spawnPoint;
    public Transform posAttack;
    public GameObject coordinate;
    private bool firstShoot = true;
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
        else {
            // Leaving the attacking state resets firstShoot, so the next attack opens without the
            // cooldown wait.
            firstShoot = true;
        }
    }

    public IEnumerator shoot()
    {
        Instantiate(coordinate, posAttack.position, Quaternion.identity);
        if (firstShoot)
        {
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            yield return new WaitForSeconds(0.29f);
            firstShoot = false;
        }
        else 
        {
            // Later shots wait cooldownAttack minus 0.3 seconds before the 0.29-second animation
            // lead, so a cycle lasts about cooldownAttack; for example, 2 gives 1.7 + 0.29 = 1.99
            // seconds.
            yield return new WaitForSeconds(cooldownAttack - 0.3f);
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", gameObject.GetComponentInParent<PlantsControl>().isAttacking);
            yield return new WaitForSeconds(0.29f);
        }
        if (!canShoot)
        {
            if (gameObject.GetComponentInParent<PlantsControl>().isAttacking)
            {
                GameObject gameObject2 = Instantiate(bulletPrefab, spawnPoint.position, spawnPoint.rotation);
                // The rocket is parented here so RocketMiniControl can reach posAttack through
                // GetComponentInParent.
                gameObject2.transform.parent = transform;
                GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot, 1);
            }
            canShoot = true;
            gameObject.GetComponentInParent<Animator>().SetBool("Attack", false);
        }                 
    }
}
