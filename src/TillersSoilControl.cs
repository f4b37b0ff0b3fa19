/*
 * Moves this object leftwards while it drops soil pieces behind it, then, after a random dig time,
 * spawns a zombie, throws up a burst of soil and fades itself out. Update runs three phases in
 * order, chosen by timeDig and createdZombie: dig, spawn once, then fade. FixPosY runs 1.5 seconds
 * after Start and sets the height to a fixed value. A trigger with Ground stops the body's
 * falling.
 */
using UnityEngine;

public class TillersSoilControl : MonoBehaviour
{
    public GameObject soil;
    public GameObject zombie;
    public bool createdZombie = false;
    public float timeDig;
    float cdSoil;
    float timeColor;
    public float speed;
    void Start()
    {
        // The float overload of Random.Range is used, so the dig lasts between 16 and 19.5
        // seconds.
        timeDig = Random.Range(16, 19.5f);
        cdSoil = 0.2f;
        timeColor = 3f;
        Invoke("FixPosY", 1.5f);
    }

    void Update()
    {
        timeDig -= Time.deltaTime;
        if (timeDig > 0)
        {
            transform.Translate(Vector3.left * Time.deltaTime * speed);
            cdSoil -= Time.deltaTime;
            if (cdSoil < 0)
            {
                Instantiate(soil, transform.position, transform.rotation);
                // The next drop is re-rolled each time, so about 5 to 10 soil pieces appear per
                // second while digging.
                cdSoil = Random.Range(0.1f, 0.2f);
            }
        }
        else if (createdZombie == false)
        {
            // The createdZombie flag set below means this branch runs on a single frame only;
            // after that, Update falls through to the fade branch.
            GameObject z = Instantiate(zombie, transform.position, transform.rotation);
            z.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 300));
            for (int i = 0; i < 6; i++)
            {
                GameObject sp = Instantiate(soil, transform.position, transform.rotation);
                // Each soil piece gets a fixed upward push and a random sideways push, so the six
                // pieces spray out.
                sp.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-50, 50), 300));
                sp.GetComponent<DestroyObject>().timeOn = 2f;
            }
            gameObject.GetComponent<Animator>().enabled = false;
            GetComponent<AudioSource>().enabled = false;
            GameObject portal = GameObject.FindGameObjectWithTag("Portal");
            // The zombie is re-parented under the object tagged Portal.
            z.transform.SetParent(portal.transform);
            createdZombie = true;
        }
        else
        {
            timeColor -= Time.deltaTime;
            // Alpha follows timeColor, which starts at 3 and drops by elapsed time, so the object
            // is destroyed about 3 seconds after the zombie appears.
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, timeColor);
            if (timeColor < 0)
            {
                Destroy(gameObject);
            }
        }
    }
    void FixPosY()
    {
        transform.position = new Vector3(transform.position.x, -17.9f, 0);           
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
}
