/*
 * Drives a balloon zombie when the Canvas has a CanvasControl. After 0.5 seconds, Fly lowers
 * gravitation to 0.4 and plays audio 2. After 8 to 10 seconds, StopFly hides the balloon, ends the
 * Flying animation, sets gravitation to 3 and speed to 0.12. It then moves the sprites back to the
 * Zombie layer 0.1 seconds later. Without a CanvasControl, only the Flying animation is turned
 * off.
 */
using UnityEngine;

public class ZombieFly2Control : MonoBehaviour
{
    void Start()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
       
        if (canvas.GetComponent<CanvasControl>() != null)
        {
            Invoke("Fly", 0.5f);
            // The integer Random.Range excludes its upper bound, so the flight ends at 8, 9 or 10
            // seconds.
            int time = Random.Range(8, 11);
            Invoke("StopFly", time);
            foreach (SpriteRenderer sp in GetComponentsInChildren<SpriteRenderer>())
            {
                // While airborne, all child sprites draw on the Bullet sorting layer.
                sp.sortingLayerName = "Bullet";
            }
        }
        else
        {
            GetComponent<Animator>().SetBool("Flying",false);
        }
    }


    void Fly()
    {
        gameObject.GetComponent<ZombiesControl>().gravitation = 0.4f;
        GetComponent<ZombiesControl>().PlayAudio(2);
    }

    void StopFly()
    {
        gameObject.GetComponent<ZombiesControl>().baloon.SetActive(false);
        gameObject.GetComponent<Animator>().SetBool("Flying", false);
        gameObject.GetComponent<ZombiesControl>().gravitation = 3.0f;
        gameObject.GetComponent<ZombiesControl>().speed = 0.12f;
        // The layer switch waits 0.1 seconds after the fall begins.
        Invoke("ChangeSortLayer",0.1f);
    }

    void ChangeSortLayer()
    {
        foreach (SpriteRenderer sp in GetComponentsInChildren<SpriteRenderer>())
        {
            sp.sortingLayerName = "Zombie";
        }
    }
}
