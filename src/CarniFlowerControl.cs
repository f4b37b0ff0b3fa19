using UnityEngine;

public class CarniFlowerControl : MonoBehaviour
{
    public bool isChewing;
    private Animator anim;

    public int timeChew;
    public float curTimeChew;

	// Use this for initialization
	void Start ()
    {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The Attack parameter follows PlantsControl.isAttacking only once growing is false; while
        // growing, it keeps its last value.
        if (gameObject.GetComponent<PlantsControl>().growing == false)
        {
            anim.SetBool("Attack", gameObject.GetComponent<PlantsControl>().isAttacking);
        }
        
        if (isChewing)
        {
            anim.SetBool("Chew", isChewing);
            curTimeChew -= Time.deltaTime;
            // With timeChew 3, Chew stays set for about 3 seconds of frames before the countdown
            // drops below zero.
            if (curTimeChew < 0)
            {
                ResetChew();
            }
        }
    }

    /// <summary>
    /// Clears Chew and refills the countdown so the next chew starts from timeChew.
    /// </summary>
    void ResetChew()
    {
        isChewing = false;
        anim.SetBool("Chew", isChewing);
        curTimeChew = timeChew;
    }

    public void PlayAudioBite()
    {
        // Plays audioShoot once at full volume through the AudioSource on PlantsControl's canvas.
        GetComponent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot((gameObject.GetComponent<PlantsControl>().audioShoot), 1.0f);
    }
}
