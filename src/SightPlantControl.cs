/*
 * While a zombie stays in this trigger and the parent AttackCoordinatesControl cannot shoot, its
 * spawn point follows the zombie, half a unit above.
 */
using UnityEngine;

public class SightPlantControl : MonoBehaviour {
    
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Zombie") && !gameObject.GetComponentInParent<AttackCoordinatesControl>().canShoot)
        {
            gameObject.GetComponentInParent<AttackCoordinatesControl>().spawnPoint.position = new Vector2(other.transform.position.x, other.transform.position.y+0.5f);
        }
    }
}
