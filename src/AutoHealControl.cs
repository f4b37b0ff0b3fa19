/*
 * Every 15 seconds from Start, heals the plant by 50, spawning a buff effect and playing its shoot
 * sound, unless it is still growing; the timer is re-armed either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoHealControl : MonoBehaviour
{
    public GameObject buffEffect;


    private void Start()
    {
        Invoke("AutoHeal", 15);
    }


    private void AutoHeal()
    {
        if (!gameObject.GetComponent<PlantsControl>().growing)
        {
            Instantiate(buffEffect, transform.position, Quaternion.identity);
            gameObject.GetComponent<PlantsControl>().AddHealth(50);
            GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<PlantsControl>().audioShoot);
        }

        Invoke("AutoHeal", 15);
    }
}
