/*
 * A dropped banana that falls after a short random delay, settles on the ground, then trips the
 * first eligible zombie or hits a training bin; if unused, it fades away after eight seconds.
 * isGround blocks every effect until it has landed. isActive stops a second trigger in the same
 * frame from acting again before Destroy takes effect.
 */
using UnityEngine;

public class BananaControl : MonoBehaviour
{
    bool isGround;
    bool isActive;
    float timeColor;
    Rigidbody2D rgbd;
    public GameObject bananaPeel;

    void Start()
    {
        rgbd = GetComponent<Rigidbody2D>();
        timeColor = 8;
        // Random.Range with floats gives a delay between 0.1 and 0.4 seconds before FallDown
        // clears the constraints.
        float tm = Random.Range(0.1f, 0.4f);
        Invoke("FallDown", tm);
    }

    void Update()
    {
        timeColor -= Time.deltaTime;
        // Alpha equals timeColor, so it stays at 1 or above for about seven seconds and drops from
        // 1 to 0 only in the last second.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 * timeColor);
        if (timeColor < 0)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
            // Only a downward-moving contact counts, so touching the ground while still moving up
            // does not stop the banana.
            if (rgbd.velocity.y < 0)
            {
                isGround = true;
                // Freezing X, Y and rotation pins it where it landed, and the animator is stopped
                // as well.
                rgbd.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
                gameObject.GetComponent<Animator>().enabled = false;
            }
        }
        else if (other.CompareTag("Zombie") && isGround && !isActive && other.GetComponentInParent<ZombiesControl>().lvl == 0)
        {
            GameObject newBananaPeel = Instantiate(bananaPeel, transform.position, other.transform.rotation);
            newBananaPeel.GetComponent<Rigidbody2D>().AddForce(new Vector2(-100, 150));
            other.GetComponentInParent<ZombiesControl>().SendMessage("BackDrop");
            isActive = true;
            Destroy(gameObject);
        }
        else if(other.CompareTag("Bin") && isGround && !isActive)
        {
            GameObject newBananaPeel = Instantiate(bananaPeel, transform.position, other.transform.rotation);
            newBananaPeel.GetComponent<Rigidbody2D>().AddForce(new Vector2(-100, 150));
            // kindTarget is set to 3 before SendDamage is sent, so the target handles this hit as
            // that kind.
            other.GetComponentInParent<TargetTraningControl>().kindTarget = 3;
            other.GetComponentInParent<TargetTraningControl>().SendMessage("SendDamage");
            isActive = true;
            Destroy(gameObject);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // Covers a zombie that was already inside the trigger when the banana landed, since that
        // zombie's Enter event came before isGround was true.
        if (other.CompareTag("Zombie") && isGround && !isActive && other.GetComponentInParent<ZombiesControl>().lvl == 0)
        {
            GameObject newBananaPeel = Instantiate(bananaPeel, transform.position, other.transform.rotation);
            newBananaPeel.GetComponent<Rigidbody2D>().AddForce(new Vector2(-100, 150));
            other.GetComponentInParent<ZombiesControl>().SendMessage("BackDrop");
            isActive = true;
            Destroy(gameObject);
        }
    }

    void FallDown()
    {
        rgbd.constraints = RigidbodyConstraints2D.None;
    }
}
