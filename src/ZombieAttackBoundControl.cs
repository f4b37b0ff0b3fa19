/*
 * Fires bullets from spawnPoint while the parent ZombiesControl is attacking and is not freezing,
 * knocking or stunned. Update starts one shoot coroutine at a time, with canShoot as the lock that
 * the coroutine releases at its end. The first shot of an attack comes 1.15 seconds after the
 * animation starts. Later shots first wait cooldownAttack minus 1.05, so shots come cooldownAttack
 * plus 0.1 seconds apart; for example, a cooldown of 4 gives 2.95 + 1.15 = 4.1 seconds. In a
 * training stage, Start also changes the cooldown, collider and bullet.
 */
using System.Collections;
using UnityEngine;

public class ZombieAttackBoundControl : MonoBehaviour
{
    public float cooldownAttack;
    public GameObject bulletPrefab;
    public Transform spawnPoint;
    public int maxY;
    public int minY;
    public int maxX;
    public int minX;
    public bool firstShoot = true;
    public bool canShoot = true;
    GameObject canvas;
    void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        if (canvas.GetComponent<CanvasTrainingStageControl>() != null)
        {
            // The integer Random.Range gives a cooldown of 3, 4 or 5 seconds.
            cooldownAttack = Random.Range(3, 6);
            GetComponent<ZombiesControl>().boxCol.GetComponent<BoxCollider2D>().enabled = false;
            bulletPrefab = canvas.GetComponent<CanvasTrainingStageControl>().shitBullet;
        }
    }

    void Update()
    {
        if (gameObject.GetComponentInParent<ZombiesControl>().isAttacking == true && gameObject.GetComponentInParent<ZombiesControl>().isFreezing == false && gameObject.GetComponentInParent<ZombiesControl>().isKnocking == false && gameObject.GetComponentInParent<ZombiesControl>().isStunning == false)
        {
            if (canShoot == true)
            {
                StartCoroutine(shoot());           
                canShoot = false;
            }            
        }
        else
        {
            // Leaving the attack state resets firstShoot, so the next attack starts with the short
            // wind-up again.
            firstShoot = true;
        }
    }

    public IEnumerator shoot()
    {
        if (firstShoot == true)
        {
            gameObject.GetComponent<Animator>().SetBool("Attacking", gameObject.GetComponent<ZombiesControl>().isAttacking); 
            yield return new WaitForSeconds(1.15f);
            firstShoot = false;
        }
        else
        {
            yield return new WaitForSeconds(cooldownAttack-1.05f);
            gameObject.GetComponent<Animator>().SetBool("Attacking", gameObject.GetComponent<ZombiesControl>().isAttacking);
            yield return new WaitForSeconds(1.15f);
        }
        if(canShoot == false)
        {
            // The state is checked again after the waits. If the zombie was frozen, knocked or
            // stunned in the meantime, no bullet is fired, but canShoot is still restored.
            if (gameObject.GetComponentInParent<ZombiesControl>().isAttacking == true && gameObject.GetComponentInParent<ZombiesControl>().isFreezing == false && gameObject.GetComponentInParent<ZombiesControl>().isKnocking == false && gameObject.GetComponentInParent<ZombiesControl>().isStunning == false)
            {
                var obj = Instantiate(bulletPrefab, spawnPoint.position, spawnPoint.rotation);
                // The negated X bounds push the bullet leftward when minX and maxX are positive,
                // and the Y force lies between minY and maxY.
                obj.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-minX, -maxX), Random.Range(minY, maxY)));
                // Parenting makes the bullet a child of this zombie, so destroying the zombie also
                // destroys the bullet.
                obj.transform.SetParent(gameObject.transform);
            }
            canShoot = true;
            gameObject.GetComponent<Animator>().SetBool("Attacking",false);
        }       
    }
}
