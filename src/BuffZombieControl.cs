/*
 * Heals zombies that enter the trigger by sending AddHealth, with no argument, to their parent
 * ZombiesControl. It also parents a buff effect to the zombie so the effect follows it.
 */
using UnityEngine;

public class BuffZombieControl: MonoBehaviour
{
    public GameObject buffHealthPrefab;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Zombie"))
        {
            other.GetComponentInParent<ZombiesControl>().SendMessage("AddHealth");

            //Buff zombie effect
            GameObject buffObject = Instantiate(buffHealthPrefab, other.transform.position, other.transform.rotation) as GameObject;
            buffObject.transform.SetParent(other.transform);
        }
    }
}
