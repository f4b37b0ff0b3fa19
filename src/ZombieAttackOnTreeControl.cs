/*
 * Each frame, tests a circle of radius 0.05 at the parent's bullet spawn point against the
 * whatIsPointSky layers, and on a hit stops the parent zombie moving. This code never sets
 * isMoving back to true.
 */
using UnityEngine;

public class ZombieAttackOnTreeControl : MonoBehaviour
{
    public LayerMask whatIsPointSky;
    public bool isTriggerPointSky;

    void Update()
    {
        isTriggerPointSky = Physics2D.OverlapCircle(gameObject.GetComponentInParent<ZombieAttackBoundControl>().spawnPoint.transform.position, 0.05f, whatIsPointSky);
        if (isTriggerPointSky == true)
        {
            gameObject.GetComponentInParent<ZombiesControl>().isMoving = false;
        }
    }
}
