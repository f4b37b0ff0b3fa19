/*
 * Repeats a cycle of wind gusts. StrongWind starts 20 to 29 seconds after Start (integer
 * Random.Range excludes 30) and plays a sound on the Canvas. Update then ramps particle emission
 * up to maxWind, enables the box collider, and schedules WeakWind after lvWind to lvWind+1
 * seconds. WeakWind resets emission to 20, disables the collider and schedules the next gust.
 */
using UnityEngine;

public class WeatherWindControl : MonoBehaviour
{
    ParticleSystem par;
    public bool strongWind;
    public float lvWind;
    public int maxWind;
    GameObject canvas;
    public AudioClip sound;
    void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        par = GetComponent<ParticleSystem>();
        Invoke("StrongWind", Random.Range(20,30));
    }

    // Update is called once per frame
    void Update()
    {
        if (strongWind == true)
        {
            if (par.emissionRate < maxWind)
            {
                // The ramp rate is maxWind per second. For example, with maxWind 100, emission
                // goes from 20 to 100 in 0.8 seconds.
                par.emissionRate += Time.deltaTime * maxWind;
            }
            else
            {
                Invoke("WeakWind",Random.Range(lvWind, lvWind+1));
                GetComponent<BoxCollider2D>().enabled = true;
                // Clearing the flag makes this else branch run once per gust, so WeakWind is
                // invoked only once.
                strongWind = false;
            }
        }
    }

    void StrongWind()
    {
        strongWind = true;
        canvas.GetComponent<AudioSource>().PlayOneShot(sound, 1f);
    }

    void WeakWind()
    {
        par.emissionRate = 20f;
        GetComponent<BoxCollider2D>().enabled = false;
        Invoke("StrongWind", Random.Range(20, 30));
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("BulletPlant") && other.GetComponent<Rigidbody2D>() != null)
        {
            // The bullet's constraints are freed and its velocity zeroed first, so the push starts
            // from rest. Both X bounds are negative, so the push always goes left.
            other.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            other.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, -300), Random.Range(0, 100)));
        }
    }
}
