/*
 * Runs one training target: it moves according to kindTarget and a set of status flags, loses
 * endurance from hits, and at zero breaks or bursts, adding maxEndurance to the training canvas's
 * score. The Add methods set a status, play its sound from listAudioObject and schedule a reset
 * with Invoke, while Update reads the flags to choose the motion. The tint shows remaining
 * endurance, from white at 1 to red at 5. Sorting orders come from a counter on the canvas, so
 * later targets draw above earlier ones.
 */
using UnityEngine;

public class TargetTraningControl : MonoBehaviour {
    private GameObject canvas;
    public int maxEndurance;
    public int curEndurance;
    public float speed;
    public GameObject effectStun;
    public GameObject effectStupid;
    public GameObject spriteTarget;
    public bool isSlowing;
    public bool isKnocking;
    public bool isPoisoning;
    public bool isStunning;
    public bool isStupiding;
    public bool isFreezing;
    public bool isMoveDown;
    /// <summary>
    /// Seconds of knockback left, counted down in Update.
    /// </summary>
    private float timeKnock;
    public GameObject bloodPrefab;
    /// <summary>
    /// Selects motion and destruction: 2 and 3 only move left, 4 turns left on reaching the ground,
    /// and 1 bursts instead of breaking.
    /// </summary>
    public int kindTarget;
    public GameObject smoke;
    public GameObject spriteUp;
    /// <summary>
    /// Set once a kind 4 target touches Ground or StopScare; from then its normal motion is
    /// leftward.
    /// </summary>
    private bool isRedirected;

    // Use this for initialization
    void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        // Takes the next order from the canvas counter, gives spriteUp the order above it when
        // present, and advances the counter by 2, or by 1 otherwise; for example, counter 10 gives
        // target 10, spriteUp 11 and leaves 12.
        spriteTarget.GetComponent<SpriteRenderer>().sortingOrder = canvas.GetComponent<CanvasTrainingStageControl>().orderInLayer;
        if(spriteUp!=null){
        spriteUp.GetComponent<SpriteRenderer>().sortingOrder = spriteTarget.GetComponent<SpriteRenderer>().sortingOrder + 1;
        canvas.GetComponent<CanvasTrainingStageControl>().orderInLayer+=2;
        }else{
            canvas.GetComponent<CanvasTrainingStageControl>().orderInLayer+=1;
        }

        // Starts at full endurance; ColorControl leaves the default colour for 1 and for any value
        // outside 1 to 5.
        curEndurance = maxEndurance;
        ColorControl();
    }
	
	// Update is called once per frame
    void Update()
    {
        if (kindTarget != 2 && kindTarget != 3)
        {
            // For kinds other than 2 and 3, stupid, stun or knock suspends the normal walk, and
            // slowing divides the speed by 6.
            if (!isStupiding && !isStunning && !isKnocking)
            {
                //AddMove
                if (!isRedirected)
                {
                    if (!isSlowing)
                    {
                        transform.Translate(Vector2.down * speed * Time.deltaTime);
                    }
                    else
                    {
                        transform.Translate(Vector2.down * speed / 6 * Time.deltaTime);
                    }
                }
                else
                {
                    if (!isSlowing)
                    {
                        transform.Translate(Vector2.left * speed * Time.deltaTime);
                    }
                    else
                    {
                        transform.Translate(Vector2.left * speed / 6 * Time.deltaTime);
                    }
                }
                //-AddMove
            }
            else
            {
                // Knock takes priority over stupid: the target slides right at a fixed 5 units per
                // second, ignoring speed, until timeKnock runs out. Stun alone leaves it still.
                if (isKnocking)
                {
                    transform.Translate(Vector2.right * 5 * Time.deltaTime);
                    timeKnock -= Time.deltaTime;
                    if (timeKnock < 0)
                    {
                        isKnocking = false;
                    }
                }
                else if (isStupiding)
                {
                    // Under stupid the target walks down until a Ground or StopScare contact
                    // clears isMoveDown, then walks up until a Portal sets it downward again.
                    if (isMoveDown)
                    {
                        transform.Translate(Vector2.down * speed * Time.deltaTime);
                    }
                    else
                    {
                        transform.Translate(Vector2.up * speed * Time.deltaTime);
                    }
                }
            } 
            
        }
        //entrying scene
        else
        {
            // Kinds 2 and 3 ignore slow, knock and stupid; only stun or freeze stops their
            // leftward move.
            if (!isStunning && !isFreezing)
            {
                transform.Translate(Vector2.left * speed * Time.deltaTime);
            }
        }
    }

    private void ColorControl(){
        switch (curEndurance) { 
            case 1:
                //white
                break;
            case 2:
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 0.5f, 1);
                break;
            case 3:
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                break;
            case 4:
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 0.5f, 0, 1);
                break;
            case 5:
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                break;
        }
    }

    /// <summary>
    /// Plays clip 7 of listAudioObject, the same hit sound SendDamage uses.
    /// </summary>
    public void PlayAudio(int i) {
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[7], 1);
    }


    public void SendDamage()
    {
        // Each hit removes one point: at 0 the target is destroyed, otherwise the tint steps down
        // one level, so 3 to 2 goes from yellow to pale yellow. If a hit lands after the kill, as
        // AddBurn's second call can from 1, endurance goes to -1, which only plays the hit sound.
        curEndurance--;
        if (curEndurance == 0)
        {
            DestroyTarget();
        }else {
            if (curEndurance==1) {
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }else if (curEndurance == 2)
            {
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 0.5f, 1);
            }else if (curEndurance == 3)
            {
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 0, 1);
            }else if (curEndurance == 4)
            {
                GetComponentInChildren<SpriteRenderer>().color = new Color(1, 0.5f, 0, 1);
            }
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[7], 1);
        }
    }

    private void DestroyTarget() {
        // The collider is disabled and destruction is scheduled 0.9 seconds out so the break
        // animation can play; kind 1 instead destroys the target at once after spawning smoke and
        // blood.
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(gameObject, 0.9f);
        switch (kindTarget) {
            case 0:
            case 3:
            case 4:
                GetComponent<Animation>().Play("TargetBroken");
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[8], 1);
                break;
            case 1:
                Instantiate(smoke, new Vector2(transform.position.x, transform.position.y - 0.4f), Quaternion.identity);
                Instantiate(bloodPrefab, new Vector2(transform.position.x, transform.position.y - 0.4f), Quaternion.identity);
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[9], 1);
                Destroy(gameObject);
                break;
            case 2:
                spriteTarget.GetComponent<Animation>().Play("LiqBinOpen");
                spriteTarget.GetComponent<BoxCollider2D>().enabled = false;
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[8], 1);
                break;
        }
        speed = 0;
        effectStun.SetActive(false);
        effectStupid.SetActive(false);
        // The score is maxEndurance however the target died, including poison and plant contact.
        canvas.GetComponent<CanvasTrainingStageControl>().AddScore(maxEndurance);
    } 

    public void AddStun() {
        isStunning = true;
        effectStun.SetActive(true);
        // A stun lasts 5 seconds from the latest application.
        Invoke("ResetStun", 5);

        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[1], 1);
    }


    private void ResetStun() {
        // Every Add call queues its own reset, so a reset clears the status only when no later one
        // is pending; a stun reapplied at 3 seconds ends at 8 seconds, not 5.
        if (!IsInvoking("ResetStun")){
            isStunning = false;
            effectStun.SetActive(false);
        }
    }
    
    public void AddStupid() {
        isStupiding = true;
        isMoveDown = true;
        effectStupid.SetActive(true);
        // A stupid status lasts 15 seconds and always starts with downward movement.
        Invoke("ResetStupid", 15);

        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[0], 1);
    }

    private void ResetStupid()
    {
        if (!IsInvoking("ResetStupid")) {
            isStupiding = false;
            effectStupid.SetActive(false);
        }
    }

    public void AddSlow() {
        isSlowing = true;
        //flash
        spriteTarget.GetComponent<Animation>().Play("BlueFlash");
        // A slow lasts 6 seconds; ResetSlow then restores the endurance tint through ColorControl.
        Invoke("ResetSlow", 6);

        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[3], 1);
    }
    private void ResetSlow() {
        if (!IsInvoking("ResetSlow")) {
            isSlowing = false;
            ColorControl();
        }
    }

    public void AddKnock(float time) {
        // Each knock overwrites the remaining time instead of adding to it.
        timeKnock = time;
        isKnocking = true;

        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[4], 1);
    }

    public void AddPoison() {
        isPoisoning = true;
        spriteTarget.GetComponent<Animation>().Play("GreenFlash");
        // Poison has no reset: after 15 seconds it destroys the target and awards the score,
        // unless the target was destroyed first.
        Invoke("DestroyTarget", 15);

        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[5], 1);
    }
    
    public void AddBurn() {
        // A burn counts as two hits, so endurance 3 drops to 1, while 2 or 1 destroys the target.
        SendDamage();
        SendDamage();
        canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[6], 1);
    }
    public void AddIce() {
        // Freezing does not stack: repeats while frozen are ignored, so it ends 15 seconds after
        // the first application, and in Update it stops only kinds 2 and 3.
        if (!isFreezing)
        {
            isFreezing = true;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[2], 1);
            Invoke("ResetIce", 15);
        }
    }
    private void ResetIce() {
        isFreezing = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Ground or StopScare breaks the target without score, except that a stupid target turns
        // upward and a kind 4 target is lifted 0.3 units and switches to moving left.
        if (other.CompareTag("Ground") || other.CompareTag("StopScare"))
        {
            if (kindTarget != 4)
            {
                if (!isStupiding)
                {
                    GetComponent<BoxCollider2D>().enabled = false;
                    Destroy(gameObject, 0.9f);
                    GetComponent<Animation>().Play("TargetBroken");
                    speed = 0;
                }
                else
                {
                    isMoveDown = false;
                }
            }
            else  
            {     
                isRedirected = true;
                transform.position = new Vector2(transform.position.x, transform.position.y + 0.3f);
            }
        }
        else if (other.CompareTag("Portal"))
        {
            isMoveDown = true;
        }
        else if (other.CompareTag("Plant"))
        {
            // Plant contact spawns blood and destroys the target, which still awards the score.
            Instantiate(bloodPrefab, transform.position, Quaternion.identity);
            DestroyTarget();
        }
    }
}
