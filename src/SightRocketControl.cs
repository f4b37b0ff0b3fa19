/*
 * While a zombie stays in this trigger and the parent RocketControl is mid-shot, posAttack tracks
 * the zombie so the falling rocket aims at it.
 */
using UnityEngine;

public class SightRocketControl : MonoBehaviour {



    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Zombie") && !gameObject.GetComponentInParent<RocketControl>().canShoot)
        {
            gameObject.GetComponentInParent<RocketControl>().posAttack.position = new Vector2(other.transform.position.x, other.transform.position.y);
        }
    }
}
