/*
 * Releases the bullet's Rigidbody2D constraints after a random delay between minTimeDown and
 * maxTimeDown, so it starts to fall. On reaching Ground it freezes in place, disables its circle
 * collider and fades out over 3 seconds before it destroys itself.
 */
using UnityEngine;

public class WhiteBulletControl : MonoBehaviour
{
    public float maxTimeDown;
    public float minTimeDown;
    bool isGround = false;
    float timeColor;
    Rigidbody2D rgbd;
    void Start()
    {
        rgbd = GetComponent<Rigidbody2D>();
        timeColor = 3f;
        Invoke("FallDown", Random.Range(minTimeDown, maxTimeDown));
    }

    void Update()
    {
        if (isGround == true)
        {
            timeColor -= Time.deltaTime;
            // Alpha equals the remaining timeColor, so the fade and the destroy both end about 3
            // seconds after landing.
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f * timeColor);
            if (timeColor < 0)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
            isGround = true;
            rgbd.constraints = RigidbodyConstraints2D.FreezeAll;            
            // Disabling the collider stops any further Ground triggers.
            gameObject.GetComponent<CircleCollider2D>().enabled = false;

        }
    }

    void FallDown()
    {
        rgbd.constraints = RigidbodyConstraints2D.None;
    }
}
