/*
 * Adds anger levels to a zombie through its ZombiesControl. Below half health the first icon
 * appears, and below a sixth the second one does; each step plays listAudioZombie[2] on the canvas
 * AudioSource. Speed is set every frame to 0.25 times the level, giving 0.25, 0.5 or 0.75.
 */
using UnityEngine;

public class OldZombieControl : MonoBehaviour
{
    public GameObject angryIcon1;
    public GameObject angryIcon2;
    /// <summary>
    /// Anger level from 1 to 3, which only rises.
    /// </summary>
    int lvAngry;
    // Start is called before the first frame update
    void Start()
    {
        lvAngry = 1;
        Invoke("DelaySetLayer", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ZombiesControl>().curHealth< gameObject.GetComponent<ZombiesControl>().maxHealth/2 && lvAngry <2)
        {
            angryIcon1.SetActive(true);
            GetComponent<ZombiesControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<ZombiesControl>().listAudioZombie[2], 1f);
            lvAngry = 2;
        }
        else if (gameObject.GetComponent<ZombiesControl>().curHealth < gameObject.GetComponent<ZombiesControl>().maxHealth / 6 && lvAngry < 3)
        {
            angryIcon2.SetActive(true);
            GetComponent<ZombiesControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<ZombiesControl>().listAudioZombie[2], 1f);
            lvAngry = 3;
        }

        gameObject.GetComponent<ZombiesControl>().speed = 0.25f * lvAngry;
    }
    /// <summary>
    /// Runs once, one second after Start, and places both icons one sorting order above the head.
    /// </summary>
    void DelaySetLayer()
    {
        angryIcon1.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<ZombiesControl>().head.GetComponent<SpriteRenderer>().sortingOrder + 1;
        angryIcon2.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<ZombiesControl>().head.GetComponent<SpriteRenderer>().sortingOrder + 1;
    }
}
