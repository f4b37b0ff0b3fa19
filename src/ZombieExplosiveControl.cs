/*
 * When canExp is set, the next Update spawns the Explosive prefab at the body and throws five
 * body-part prefabs from the same point. The zombie then destroys itself. If
 * triggerProtectivePlant is set, the explosion's damage is set to 0 before any contact, so plants
 * it touches are sent ApplyDamage with 0.
 */
using UnityEngine;

public class ZombieExplosiveControl : MonoBehaviour
{
    public bool canExp = false;
    public bool triggerProtectivePlant;
    public GameObject Explosive;
    public GameObject handLeft, handRight, footLeft, footRight, head;
    void Update()
    {
        if (canExp == true)
        {
            GameObject explosive = Instantiate(Explosive, gameObject.GetComponent<ZombiesControl>().body.transform.position, transform.rotation) as GameObject;
            if(triggerProtectivePlant == true)
            {
                explosive.GetComponent<ZombieExplosionControl>().damage = 0;
            }
            GameObject HRArm = Instantiate(handRight, gameObject.GetComponent<ZombiesControl>().body.transform.position, transform.rotation) as GameObject;
            GameObject HLArm = Instantiate(handLeft, gameObject.GetComponent<ZombiesControl>().body.transform.position, transform.rotation) as GameObject;
            GameObject FRArm = Instantiate(footRight, gameObject.GetComponent<ZombiesControl>().body.transform.position, transform.rotation) as GameObject;
            GameObject FLArm = Instantiate(footLeft, gameObject.GetComponent<ZombiesControl>().body.transform.position, transform.rotation) as GameObject;
            GameObject Head = Instantiate(head, gameObject.GetComponent<ZombiesControl>().body.transform.position, transform.rotation) as GameObject;

            // Each part gets a fixed upward force of 200 and an integer sideways force from -100
            // to 99, so the parts scatter in both directions.
            HRArm.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), 200));
            HLArm.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), 200));
            FRArm.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), 200));
            FLArm.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), 200));
            Head.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), 200));

            // The flag is cleared along with Destroy, so the explosion happens on one frame only.
            canExp = false;
            Destroy(gameObject);
        }
    }
}
