/*
 * Only when the Canvas has a CanvasControl, checks every 6 seconds whether the zombie is above
 * half health and not stupiding. If so, it restores full health with an effect and a sound.
 */
using UnityEngine;

public class ZombieAutoHealControl : MonoBehaviour
{
    public GameObject effect;

    private void Start()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");

        if (canvas.GetComponent<CanvasControl>() != null)
        {
            Invoke("AutoHeal", 6f);
        }
    }

    void AutoHeal()
    {
        // With maxHealth 100, a curHealth of 51 heals and 50 does not, so the heal only tops up
        // zombies that are still above half health.
        if (gameObject.GetComponent<ZombiesControl>().curHealth > gameObject.GetComponent<ZombiesControl>().maxHealth / 2
            && gameObject.GetComponent<ZombiesControl>().isStupiding == false)
        {
            GameObject effectObj = Instantiate(effect, transform.position, Quaternion.identity);
            effectObj.transform.SetParent(transform);
            gameObject.GetComponent<ZombiesControl>().curHealth = gameObject.GetComponent<ZombiesControl>().maxHealth;
            GetComponent<ZombiesControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<ZombiesControl>().canvas.GetComponent<CanvasControl>().listAudioZombie[12], 1f);
        }

        // The heal reschedules itself whether or not it healed, so the check repeats for the
        // zombie's whole life.
        Invoke("AutoHeal", 6f);
    }
}
