/*
 * Runs one zombie. Start picks scene-specific setup by which component sits on the canvas tagged
 * "Canvas", and Update moves, pulls down, fades and senses every frame. Public effect methods
 * (slow, stun, stupid, poison, ice, knockback) set flags that Update reads to pick the speed, and
 * they schedule their own resets with Invoke. Damage drains accessory health first, then body
 * health; at zero Die starts the fade, cancels pending resets and may spawn an award box. Sounds
 * and awards are read from the CanvasControl on that canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombiesControl : MonoBehaviour
{
    private Rigidbody2D rgbd;
    private Animator anim;

    public bool isGrounded;
    public bool isAttacking;
    public bool openedDoor;
    public bool isDied;
    public bool isSlowing;
    public bool isKnocking;
    public bool isPoisoning;
    public bool isStunning;
    public bool isStupiding;
    public bool isFreezing;
    public bool isMoving;
    public bool isFlying;
    public bool baloonHasUsed;
    public bool canAttackRange;
    public bool canFly;
    public bool canJump;

    /// <summary>
    /// Latches after the held item drops at half health, so it drops only once.
    /// </summary>
    private bool fallItem;

    public float curSpeed;
    public float speed;
    public float maxHealth;
    public float curHealth;
    public float curAccessHealth;
    public float maxAccessHealth;
    public float zombieDamage;
    /// <summary>
    /// Seconds of knockback left; set by KnockBack and counted down in Update.
    /// </summary>
    private float timeKnock;
    /// <summary>
    /// Alpha multiplier for the fade-out. It starts at 1 when the door opens and at 3 on death, and
    /// the object is destroyed once it passes -1.
    /// </summary>
    private float timeColor;
    public int lvl;
    public float gravitation;

    public GameObject canvas;
    public Transform groundCheck;
    public LayerMask whatIsGround;
    public Transform sightPointA;
    public Transform sightPointB;
    public LayerMask whatIsPlant;
    public GameObject boxCol;
    public GameObject item;
    public GameObject item1;
    public GameObject item2;
    public GameObject head;
    public GameObject body;
    public GameObject armLeft;
    public GameObject armRight;
    public GameObject handLeft;
    public GameObject handRight;
    public GameObject legLeft;
    public GameObject legRight;
    public GameObject footLeft;
    public GameObject footRight;
    public GameObject headFall;
    public GameObject itemFall;
    public GameObject accessories;
    public Sprite access1;
    public Sprite access2;

    public GameObject healthBar;
    public GameObject effectStun;
    public GameObject effectStupid;
    public GameObject baloon;
    public GameObject render;
    public GameObject toilet;
    /// <summary>
    /// Index 0 is played as the spawn moan; PlayAudio picks any index a caller passes.
    /// </summary>
    public AudioClip[] listAudioZombie = new AudioClip[4];
    // Use this for initialization
    void Start()
    {
        rgbd = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

        canvas = GameObject.FindGameObjectWithTag("Canvas");

        // Only the first matching canvas component decides the setup; health and gravity below are
        // set in every branch.
        if (canvas.GetComponent<CanvasControl>()!= null)//if it's main scene
        {
            // Every part's order is an offset from the shared layerZombie counter. With a counter
            // of 20: armRight 20, handRight 21, footRight 21, legRight 22, footLeft 23, legLeft
            // 24, body 25, head 26, accessories 27, armLeft 28, handLeft 29, item 30.
            armRight.GetComponent<SpriteRenderer>().sortingOrder = canvas.GetComponent<CanvasControl>().layerZombie;

            handRight.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 1;

            legRight.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 2;
            footRight.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 1;

            legLeft.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 4;
            footLeft.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 3;

            body.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 5;
            head.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 6;
            item.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 10;
            //anotherItem
            if (item2 != null)
            {
                item2.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 2;
            }


            if (item1 != null)
            {
                item1.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder;
            }

            armLeft.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 8;
            handLeft.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 9;

            // Advances the shared counter to item+1 (base+11), so the next zombie's parts all draw
            // above this one's and never interleave.
            canvas.GetComponent<CanvasControl>().layerZombie = item.GetComponent<SpriteRenderer>().sortingOrder + 1;

            // Both effect sprites share the head's order, so they draw at the head's depth.
            effectStun.GetComponent<SpriteRenderer>().sortingOrder = head.GetComponent<SpriteRenderer>().sortingOrder;
            effectStupid.GetComponent<SpriteRenderer>().sortingOrder = head.GetComponent<SpriteRenderer>().sortingOrder;

            if (baloon != null)
            {
                baloon.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 2;
            }

            if (accessories != null)
            {
                accessories.GetComponent<SpriteRenderer>().sortingOrder = armRight.GetComponent<SpriteRenderer>().sortingOrder + 7;
            }
            if (toilet != null)
            {
                // Offset from handRight rather than armRight, so the toilet ends up at base+8.
                toilet.GetComponent<SpriteRenderer>().sortingOrder = handRight.GetComponent<SpriteRenderer>().sortingOrder + 7;
            }
            //audio zombie moan

            canvas.GetComponent<AudioSource>().PlayOneShot(listAudioZombie[0], 1.0f);
            // Slight random animation speed per zombie, so a crowd does not animate in lockstep.
            anim.speed = Random.Range(0.9f, 1.1f);

            // Checked once after 1.5 s, when the zombie has had time to settle.
            Invoke("FixPosY",1.5f);
        }
        else if (canvas.GetComponent<CanvasMain>() != null)
        {
            // With a ZombieAttackBoundControl the animator runs at 4, otherwise at 1.5; Flip then
            // sets the walk speed from the facing.
            if (GetComponent<ZombieAttackBoundControl>() == null)
            {
                GetComponent<Animator>().speed = 1.5f;
            }
            else
            {
                GetComponent<Animator>().speed = 4f;
            }
            

            Flip();
        }
        else if (canvas.GetComponent<CanvasIntro>() != null)//if nhay vao intro
        {
            if (toilet != null)
            {
                toilet.SetActive(true);
                anim.SetBool("BringToilet", true);
            }
            // Intro zombies walk slowly at 0.12 units/s.
            speed = 0.12f;
            anim.speed = Random.Range(0.7f, 1.2f);

        }
        else//if nam ngoai
        {
            anim.SetBool("Idle", true);
            anim.speed = Random.Range(0.7f, 1.2f);
            // The display zombie stands still: its hitbox becomes solid, x is frozen on the
            // Rigidbody2D and speed is zeroed.
            boxCol.GetComponent<BoxCollider2D>().isTrigger = false;
            rgbd.constraints = RigidbodyConstraints2D.FreezePositionX;//set freeze position
            speed = 0;
            if(canvas.GetComponent<CanvasInfoPlantControl>() != null)//if print status zombie in almanac
            {
                canvas.GetComponent<AudioSource>().PlayOneShot(listAudioZombie[0], 1.5f);
            }
        }

        // Overrides any health set in the inspector, so every zombie spawns at full body and
        // accessory health.
        curHealth = maxHealth;
        curAccessHealth = maxAccessHealth;
        gravitation = 3f;
    }

    // Update is called once per frame
    void Update()
    {
        // Any of these states zeroes the speed for the frame. A dead zombie that is still flying
        // keeps moving.
        if (isAttacking || isFreezing || isStunning || ((isDied && !isFlying)) || !isMoving || isKnocking)
        {
            curSpeed = 0;
        }
        else
        {
            if (isSlowing)
            {
                // A slowed zombie moves at a sixth of its speed, for example 1.7 / 6 ≈ 0.28
                // units/s.
                curSpeed = speed / 6;
            }
            else
            {
                curSpeed = speed;
            }
            // Positive speed moves towards negative x; a mirrored zombie's negative speed moves it
            // towards positive x at the same pace.
            if (curSpeed > 0)
            {
                transform.Translate(Vector3.left * Time.deltaTime * curSpeed);
            }
            else
            {
                transform.Translate(Vector3.right * Time.deltaTime * -curSpeed);
            }
        }


        // Knockback pushes toward positive x at 2 units/s on its own timer. curSpeed is already 0
        // here because isKnocking stops normal walking.
        if (isKnocking)
        {
            timeKnock -= Time.deltaTime;
            transform.Translate(Vector3.right * Time.deltaTime * 2f);
            if (timeKnock < 0)
            {
                isKnocking = false;
                anim.SetBool("Knock", isKnocking);
            }
        }

        // Uses the absolute value, so a mirrored zombie with negative speed still drives the walk
        // animation.
        anim.SetFloat("Speed", Mathf.Abs(curSpeed));

        // Only melee zombies that are grounded and alive update the Attacking parameter; ranged
        // zombies leave it untouched.
        if (!canAttackRange&& isGrounded && !isDied)
        {
            anim.SetBool("Attacking", isAttacking);
        }

        // Gravity is applied by hand: the zombie sinks at gravitation units/s (3 after Start)
        // until the ground check hits or while flying.
        if (!isGrounded && !isFlying)
        {
            transform.Translate(Vector3.down*Time.deltaTime* gravitation);
        }

        // Alpha tracks timeColor each frame. After a door entry it reaches the -1 threshold in 2
        // s. After death it starts at 3, so it takes 4 s and then a further 1 s Destroy delay.
        if (openedDoor || isDied)
        {
            timeColor -= Time.deltaTime;
            SpriteRenderer[] allTrans = GetComponentsInChildren<SpriteRenderer>();
            // Loop throught each component
            foreach (SpriteRenderer trans in allTrans)
            {
                trans.color = new Color(trans.color.r, trans.color.g, trans.color.b, 1.0f *timeColor);
            }
            // Disables every child Animation component during the fade, so colour flash clips stop
            // playing.
            Animation[] animations = GetComponentsInChildren<Animation>();
            foreach (Animation i in animations)
            {
                i.enabled = false;
            }
            if (timeColor < -1)
            {
                if (openedDoor)
                {
                    Destroy(gameObject);
                }
                if (isDied)
                {
                    Destroy(gameObject,1.0f);
                }
            }

        }

        if (!isStupiding)
        {
            // Attacking is true while any collider on the plant layers lies in the rectangle
            // spanned by the two sight points; isStupiding forces it false.
            isAttacking = Physics2D.OverlapArea(sightPointA.position, sightPointB.position, whatIsPlant);
        }
        else
        {
            isAttacking = false;
        }
        

        // Grounded means a ground-layer collider lies within 0.05 units of groundCheck.
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, 0.05f, whatIsGround);
        if (canJump)
        {
            anim.SetBool("Grounding", isGrounded);
        }
        if (canFly)
        {
            // Only zombies marked canFly drive the Fly parameter and show the balloon while
            // flying.
            anim.SetBool("Fly", isFlying);

            if (baloon != null)
            {
                if (isFlying)
                {
                    baloon.SetActive(true);
                }
                else
                {
                    baloon.SetActive(false);
                }
            }

        }
    }

    private void FixPosY()
    {
        // Clamps y to a floor of -17.9 and sets z to 0; a zombie at or above that height is left
        // as is.
        if (transform.position.y < -17.9f)
        {
            transform.position = new Vector3(transform.position.x, -17.9f, 0);
        }
    }


    // A zombie that reaches the house door gets in, and the stage is lost.
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Matches the door by object name. The openedDoor and isDied guards stop a second loss
        // from a zombie that is already inside or dead.
        if (other.gameObject.name == "Door1" && !openedDoor && !isDied)
        {
            ZombieOpenDoor();
            canvas.GetComponent<CanvasControl>().LoseStage(gameObject);
        }
    }

    public void ZombieOpenDoor()
    {
        // Disabling boxCol removes the hitbox; timeColor 1 starts the fade that ends in Destroy.
        boxCol.SetActive(false);
        openedDoor = true;
        timeColor = 1.0f;
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[5], 1.0f);

    }

    /// <summary>
    /// The accessory absorbs hits first, and damage past its zero is not carried to body health.
    /// For example, 30 accessory health hit for 50 leaves -20: the accessory drops, and the body is
    /// unchanged.
    /// </summary>
    void SendDamage(float plantDamage)
    {
        //chop do
        head.GetComponent<Animation>().Play("RedFlash");
        // Once the accessory is destroyed, this check fails on later hits (Unity treats destroyed
        // objects as null), so damage goes to body health.
        if (accessories != null)
        {
            curAccessHealth -= plantDamage;
            if (curAccessHealth <= 0)
            {
                GameObject a = Instantiate(accessories, accessories.transform.position, accessories.transform.rotation);
                a.GetComponent<FallHandControl>().enabled = true;
                a.GetComponent<Rigidbody2D>().isKinematic = false;
                // The dropped copy gets physics and a random sideways push of 0 to 99 with an
                // upward 30.
                a.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(0,100), 30));
                a.GetComponent<Transform>().localScale = new Vector2(0.7f, 0.7f);
                Destroy(accessories);
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[8], 1.0f);
            }else if (curAccessHealth <= maxAccessHealth / 3)
            {
                accessories.GetComponent<SpriteRenderer>().sprite = access1;
            }
            else if(curAccessHealth <=maxAccessHealth*2/3)
            {
                accessories.GetComponent<SpriteRenderer>().sprite = access2;
            }
        }
        else
        {
            curHealth -= plantDamage;
            if (curHealth <= 0)
            {
                Die();
                // The integer Range excludes 3, so i is 1 or 2 and the head falls half the time.
                int i = Random.Range(1, 3);
                if(i == 1)//fall head
                { 
                    head.SetActive(false);
                    GameObject a = Instantiate(headFall,head.transform.position , head.transform.rotation) as GameObject;
                    a.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(0, 100), 30));
                    canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[8], 1.0f);
                }

            }else if (!fallItem && curHealth <= maxHealth/ 2)
            {
                item.SetActive(false);
                Instantiate(itemFall, item.transform.position , item.transform.rotation);
                fallItem = true;
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[8], 1.0f);
            }
        }
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[3], 0.2f);
        // Negative accessory health counts as 0. With accessory max 100 gone and body 200/200, the
        // bar shows 200/300 ≈ 0.67.
        healthBar.GetComponent<Image>().fillAmount = (Mathf.Max(0,curAccessHealth)+curHealth)/(maxAccessHealth+maxHealth);
    }

    /// <summary>
    /// The sound plays only on the first slow. Each call schedules another CancelSlowSpeed, so the
    /// slow lasts 6 s from the latest hit.
    /// </summary>
    public void SlowSpeed()
    {
        if (!isSlowing)
        {
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[3], 1.0f);
        }
        isSlowing = true;


        //chop xanh 
        anim.speed = 0.4f;
        // A poisoned zombie keeps its green flash instead of turning blue.
        if (!isPoisoning)
        {
            Animation[] children = GetComponentsInChildren<Animation>();
            foreach (Animation child in children)
            {
                child.Play("BlueFlash");
            }
        }
        Invoke("CancelSlowSpeed", 6.0f);
    }

    public void CancelSlowSpeed()
    {
        // Pending calls from earlier hits see a later CancelSlowSpeed still queued and do nothing;
        // only the last one ends the slow.
        if (!IsInvoking("CancelSlowSpeed"))
        {
            isSlowing = false;
            // While frozen, the animator stays at 0 and keeps its blue flash; ResetIce handles
            // that case.
            if (!isFreezing)
            {
                if (!isPoisoning)
                {
                    Animation[] children = GetComponentsInChildren<Animation>();
                    foreach (Animation child in children)
                    {
                        child.Play("NoneFlash");
                    }
                }
                anim.speed = 1;
            }
        }
    }

    public void KnockBack()
    {
        isKnocking = true;
        anim.SetBool("Knock", isKnocking);
        // The push lasts a random 0.5 to 0.8 s, counted down in Update.
        timeKnock = Random.Range(0.5f, 0.8f);
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[4], 1.0f);

    }

    /// <summary>
    /// The same latest-call pattern as slow: ResetStunned acts only when no later reset is queued,
    /// so the stun lasts 5 s from the last hit.
    /// </summary>
    public void ApplyStun()
    {
        isStunning = true;
        anim.SetBool("Stunned", isStunning);
        Invoke("ResetStunned", 5.0f);
        effectStun.SetActive(true);
        // The stun effect replaces the isStupiding effect on screen; ResetStunned shows it again
        // if that state is still active.
        if (isStupiding)
        {
            effectStupid.SetActive(false);
        }
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[1], 1.0f);
    }

    void ResetStunned()
    {
        if (!IsInvoking("ResetStunned"))
        {
            isStunning = false;
            anim.SetBool("Stunned", isStunning);
            effectStun.SetActive(false);
            if (isStupiding)
            {
                effectStupid.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Lasts 15 s from the latest call, since ResetStupid acts only when no newer reset is pending.
    /// The effect stays hidden while stunned.
    /// </summary>
    public void ApplyStupid()
    {
        if (!isStupiding)
        {
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[0], 1.0f);
        }
        isStupiding = true;
        if (!isStunning)
        {
            effectStupid.SetActive(true);
        }

        Invoke("ResetStupid", 15.0f);
    }

    void ResetStupid()
    {
        if (!IsInvoking("ResetStupid"))
        {
            isStupiding = false;
            effectStupid.SetActive(false);
            //neu zombie co ban thi lap lai ban
            if (canAttackRange && GetComponent<ZombieAttackBoundControl>() != null)
            {
                gameObject.GetComponent<ZombieAttackBoundControl>().canShoot = true;
            }
        }
    }

    /// <summary>
    /// Poison applies once only and kills after 20 s. If the zombie dies sooner, Die's CancelInvoke
    /// drops this pending call.
    /// </summary>
    public void ApplyPoison()
    {
        if (!isPoisoning)
        {
            isPoisoning = true;
            Animation[] children = GetComponentsInChildren<Animation>();
            foreach (Animation child in children)
            {
                child.Play("GreenFlash");
            }
            Invoke("Die", 20.0f);
            // audio poison
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[5], 1.0f);
        }
    }

    /// <summary>
    /// The animator stops and horizontal velocity is zeroed. The hitbox is retagged and moved to
    /// layer 0 until ResetIce restores "Zombie" and layer 10.
    /// </summary>
    public void Ice()
    {
        anim.speed = 0;
        isFreezing = true;
        rgbd.velocity = new Vector2(0, rgbd.velocity.y);
        boxCol.tag = "ZombieFreeze";
        boxCol.layer = 0;

        if (!isPoisoning)
        {
            Animation[] children = GetComponentsInChildren<Animation>();
            foreach (Animation child in children)
            {
                child.Play("BlueFlash");
            }
        }
        if (canvas.GetComponent<CanvasControl>() != null)//if it's main scene
        {
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[2], 1.0f);
        }
        // A new freeze drops the earlier freeze's timer, so the ice lasts 15 s from the latest one.
        CancelInvoke("ResetIce");
        Invoke("ResetIce", 15.0f);
    }

    void ResetIce()
    {
        // If the zombie is still slowed, the animator speed is left for CancelSlowSpeed to restore
        // when the slow ends.
        if (!isSlowing)
        {
            anim.speed = 1;
        }
        if (!isPoisoning)
        {
            Animation[] children = GetComponentsInChildren<Animation>();
            foreach (Animation child in children)
            {
                child.Play("NoneFlash");
            }
        }

        isFreezing = false;
        boxCol.tag = "Zombie";
        boxCol.layer = 10;
    }

    /// <summary>
    /// Burn damage follows the same accessory-first path as any hit, plus its own sound.
    /// </summary>
    public void AddBurn(float i)
    {
        SendDamage(i);
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[6], 1.0f);
    }

    void Die()
    {
        // Starting at 3 keeps the corpse visible for a while before the fade in Update nears zero.
        timeColor = 3.0f;
        isDied = true;
        anim.SetBool("Dying", isDied);
        boxCol.SetActive(false);
        isAttacking = false;
        // Cancels every pending reset and any scheduled poison death, so a second Die from poison
        // cannot follow.
        CancelInvoke();
        anim.speed = 1;
        rgbd.velocity = new Vector2(0, rgbd.velocity.y);
        effectStun.SetActive(false);
        effectStupid.SetActive(false);

        // The zombie's level sets the award chance.
        CreateAward(lvl);
        // audio die
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[9], 1.0f);
    }

    /// <summary>
    /// Sets the BackDrop animation before the normal death.
    /// </summary>
    public void BackDrop()
    {
        anim.SetBool("BackDrop", true);
        Die();
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[7], 1.0f);
    }
    public void AddHealth()
    {
        // Heals a tenth of max, capped at max. For example, max 200 and current 190 gives 210,
        // capped to 200.
        curHealth += maxHealth / 10;
        curHealth = Mathf.Min(curHealth, maxHealth);
        healthBar.GetComponent<Image>().fillAmount = (Mathf.Max(0,curAccessHealth)+curHealth)/(maxAccessHealth+maxHealth);
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioZombie[12], 1.0f);
    }

    public void CreateAward(int i)
    {
        int random = 0;
        // Normally the chance is i*5 in 100. A lucky roll draws from 0 to 89 instead, so level 4
        // gives 20% normally and 20/90 ≈ 22% when lucky.
        if (canvas.GetComponent<CanvasControl>().lucky)
        {
            random = Random.Range(0, 90);
        }
        else
        {
            random = Random.Range(0, 100);
        }
        if (random < (i * 5))
        {
            Instantiate(canvas.GetComponent<CanvasControl>().boxAward, transform.position, Quaternion.identity);
            canvas.GetComponent<CanvasControl>().AddBoxAward();
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[8], 1.0f);
        }
    }

    void Flip()
    {
        // Facing right gives speed 1.7, which walks toward negative x; a mirrored zombie gets -1.7
        // and walks toward positive x.
        if (transform.localScale.x > 0)
        {
            GetComponent<ZombiesControl>().speed = 1.7f;
        }
        else
        {
            GetComponent<ZombiesControl>().speed = -1.7f;
        }
    }

    public void PlayAudio(int i)
    {
        // i must be a valid index into listAudioZombie.
        canvas.GetComponent<AudioSource>().PlayOneShot(GetComponent<ZombiesControl>().listAudioZombie[i], 1.0f);
    }
}
