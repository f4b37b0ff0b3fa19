/*
 * On trigger contact, knocks back zombies, sends Move to dust storms, and sends AddKnock with
 * timeKnock to targets. Each tag is checked on its own.
 */
using UnityEngine;

public class WindControl : MonoBehaviour
{
    public float timeKnock;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Zombie"))
        {
            other.GetComponentInParent<ZombiesControl>().KnockBack();
        }

        if (other.CompareTag("DustStorm"))
        {
            other.SendMessage("Move");
            Debug.Log("1");
        }

        if (other.CompareTag("Target"))
        {
            other.SendMessage("AddKnock", timeKnock);
        }
    }
}
