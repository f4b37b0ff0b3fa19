/*
 * Plays a 1.9-second Attacking animation as a buff whenever canBuff is true and the zombie is not
 * stupiding. When the Canvas has a CanvasControl, the first buff is armed after 3 seconds. After
 * that, each buff schedules ResetBuff 10 seconds later.
 */
using System.Collections;
using UnityEngine;

public class ZombieClownControl : MonoBehaviour
{
    public bool canBuff = false;
    Animator anim;
    void Start()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");

        if (canvas.GetComponent<CanvasControl>() != null)
        {
            Invoke("ResetBuff", 3f);
        }
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (canBuff == true && gameObject.GetComponent<ZombiesControl>().isStupiding == false)
        {
            StartCoroutine(Buff()); 
            // The IsInvoking check keeps ResetBuff timers from stacking up, even when canBuff is
            // set from outside.
            if(IsInvoking("ResetBuff") == false)
            {
                Invoke("ResetBuff", 10f);
            }
            canBuff = false;
        }
    }

    IEnumerator Buff()
    {
        anim.SetBool("Attacking", true);
        yield return new WaitForSeconds(1.9f);
        anim.SetBool("Attacking", false);
    }

    void ResetBuff()
    {
        canBuff = true;
    }
}
