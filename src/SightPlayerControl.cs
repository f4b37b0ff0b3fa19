/*
 * Drives the main character from a sight trigger. An entering zombie sets the facing and starts a
 * scare when the character is not already scared. A StopScare collider ends an active scare;
 * otherwise, when the canvas has CanvasIntro, it slows the character, clears the Scare animation
 * flag and shows an item.
 */
using UnityEngine;

public class SightPlayerControl : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other){
        if (other.CompareTag("Zombie") && !gameObject.GetComponentInParent<MainCharControl>().scared) {
            // isLookingRight is set to the side opposite the zombie: a zombie to the right gives
            // false.
            if (other.transform.position.x > transform.position.x)
            {
                gameObject.GetComponentInParent<MainCharControl>().isLookingRight = false;
            }
            else
            {
                gameObject.GetComponentInParent<MainCharControl>().isLookingRight = true;
            }
            gameObject.GetComponentInParent<MainCharControl>().Scare();
        }
        if (other.CompareTag("StopScare")) {
            if (gameObject.GetComponentInParent<MainCharControl>().scared)
            {
                gameObject.GetComponentInParent<MainCharControl>().StopScare();
            }else
            {
                if (GetComponentInParent<MainCharControl>().canvas.GetComponent<CanvasIntro>() != null)
                {
                    GetComponentInParent<MainCharControl>().SlowMove();
                    GetComponentInParent<Animator>().SetBool("Scare", false);
                    GetComponentInParent<MainCharControl>().canvas.GetComponent<CanvasIntro>().PlayerShowItem();
                }
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // The stay check ends a scare that starts while a StopScare collider already overlaps,
        // which the enter handler alone would not see.
        if (other.CompareTag("StopScare") && GetComponentInParent<MainCharControl>().scared)
        {
            gameObject.GetComponentInParent<MainCharControl>().StopScare();
        }
    }
}
