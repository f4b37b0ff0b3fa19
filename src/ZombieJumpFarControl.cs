/*
 * Starts one far jump on the parent zombie's Animator. It fires once health drops below two thirds
 * of maximum, or while the zombie overlaps a "PointFly" trigger, and the "JumpFar" flag is cleared
 * 2 s later. While isJumping is set, the parent moves toward negative x at 4.7 units/s and
 * haveJumped latches, so no later jump starts.
 */
using UnityEngine;

public class ZombieJumpFarControl : MonoBehaviour
{
    public bool haveJumped ;
    public bool isJumping;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // With maxHealth 300 the threshold is 300*2/3 = 200, so the jump starts once curHealth
        // falls below 200.
        if (!haveJumped && GetComponentInParent<ZombiesControl>().curHealth < GetComponentInParent<ZombiesControl>().maxHealth*2/3)
        {
            GetComponentInParent<Animator>().SetBool("JumpFar", true);
            if (!IsInvoking("CancelJumpFar"))
            {
                Invoke("CancelJumpFar", 2.0f);
            }
        }

        if (isJumping)
        {
            GetComponentInParent<ZombiesControl>().transform.Translate(Vector3.right * Time.deltaTime * -4.7f);
            haveJumped = true;
        }

        if (GetComponentInParent<ZombiesControl>().isStunning || GetComponentInParent<ZombiesControl>().isStupiding || GetComponentInParent<ZombiesControl>().isDied || GetComponentInParent<ZombiesControl>().isKnocking) 
        {
            GetComponentInParent<Animator>().SetBool("JumpFar", false);
            // With no argument this cancels every pending Invoke on this behaviour, including the
            // CancelJumpFar reset.
            CancelInvoke();
        }

    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("PointFly")&& !haveJumped)
        {
            GetComponentInParent<Animator>().SetBool("JumpFar", true);
            if (!IsInvoking("CancelJumpFar"))
            {
                Invoke("CancelJumpFar", 2.0f);
            }
        }
    }


    void CancelJumpFar()
    {
        GetComponentInParent<Animator>().SetBool("JumpFar", false);
    }
}
