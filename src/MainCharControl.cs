/*
 * Moves the player character across a side-view scene with three floors, each reached through one
 * of three doors. Each frame, Update writes speed times maxSpeed into the body's horizontal
 * velocity, mirrors the sprite root to the facing direction, and advances a set of boolean flags.
 * A trip starts in GoToAction, which reads the pot tagged ChosenPot and either walks straight to
 * it or walks to the current floor's door first. A floor change fades the sprites out, snaps to
 * the target floor's door, fades them back in and resumes the walk. SlowMove and the delayed
 * StopMove end each movement and start the pending dig, water or plant animation, while Scare,
 * RunAway and StopScare switch the fleeing state on and off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCharControl : MonoBehaviour
{
    /// <summary>
    /// Signed horizontal speed factor: negative moves left, positive moves right, zero stands
    /// still. Update multiplies it by maxSpeed each frame.
    /// </summary>
    public float speed;
    public float maxSpeed;
    /// <summary>
    /// Fade timer for door transitions, used directly as sprite alpha: MoveToDoor sets it to 1.5,
    /// the fade-out counts it down past -0.5, and the fade-in counts it up past 1.
    /// </summary>
    public float timeColor;
    /// <summary>
    /// Floors 0, 1 and 2 pair with Door1, Door2 and Door3; futureFloor is the floor the current
    /// trip must reach.
    /// </summary>
    public int currentFloor;
    public int futureFloor;
    /// <summary>
    /// Floor of the pot being approached, copied from its PotsControl.curFloor in GoToAction.
    /// </summary>
    public int potWantActive;
    public float timeDig;
    public float timeWater;
    /// <summary>
    /// Duration of the running action, set from timeDig or timeWater whenever one starts.
    /// </summary>
    public float timeCurAction;
    public int STTWantPlant;
    private Rigidbody2D rgbd;
    private Animator anim;
    public GameObject render;
    public GameObject canvas;
    /// <summary>
    /// Refreshed by tag at the top of every Update; null while no object carries the ChosenPot tag.
    /// </summary>
    GameObject chosenPot;

    public GameObject Door1;
    public GameObject Door2;
    public GameObject Door3;
    /// <summary>
    /// Target of the current pot trip, re-read by tag each time GoToAction runs.
    /// </summary>
    public GameObject PotWantActive;
    public GameObject Sight;

    public GameObject fruitBulletPrefab;
    public Transform spawnPoint;
    public bool firstShoot = true;


    /// <summary>
    /// goingToDoor, movingDoor and movedDoor are the three phases of a floor change: walking to the
    /// door, fading out, then fading in on the new floor.
    /// </summary>
    public bool goingToDoor;
    public bool movingDoor;
    public bool movedDoor;
    public bool isLookingRight;
    public bool pickingShovel;
    public bool pickingWater;
    public bool pickingPlant;
    public bool pickingDef;
    public bool pickingRun;
    public bool goingToPot;
    public bool isDigging;
    public bool activatedDig;
    public bool isWatering;
    public bool activatedWater;
    public bool isPlanting;
    public bool scared;
    public bool isAttacking;
    public bool isShooting;

    public bool finishChoosePot;

    public GameObject leftFoot;
    public GameObject leftHand;
    public GameObject rightFoot;
    public GameObject rightHand;
    public GameObject leftShoes;
    public GameObject rightShoes;
    public GameObject leftGloves;
    public GameObject rightGloves;

    public GameObject hat;
    public GameObject glasses;
    public GameObject goldShovel;
    public GameObject srinkler;

    public AudioClip[] listAudio = new AudioClip[5];
    /// <summary>
    /// Case last passed to ChangeLayer, so UnChangeLayer knows which sorting orders to put back.
    /// </summary>
    private int changeLayer;
    AudioSource au;
    // Start is called before the first frame update
    void Start()
    {
        rgbd = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        au = GetComponent<AudioSource>();
        currentFloor = 0;

        // Only when the canvas carries CanvasMain is the sight hidden and the character sent
        // running half a second later through Flip.
        if (canvas.GetComponent<CanvasMain>() != null)
        {
            Sight.SetActive(false);
            Invoke("Flip", 0.5f);
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
        // Only x is overwritten, so the body keeps its own vertical velocity; for example, speed
        // -1.2 with maxSpeed 2 gives an x velocity of -2.4.
        rgbd.velocity = new Vector2(speed * maxSpeed, rgbd.velocity.y);
        //转头
        if (isLookingRight)
        {
            // Scaling the render child by -1 on x mirrors the art to face right; the unscaled
            // sprites face left.
            render.transform.localScale = new Vector2(-1, 1);
        }
        else
        {
            render.transform.localScale = new Vector2(1, 1);
        }
        //过场
        if (movingDoor)
        {
            timeColor -= Time.deltaTime;
            foreach (SpriteRenderer sr in render.GetComponentsInChildren<SpriteRenderer>())
            {
                sr.color = new Color(1f, 1f, 1f, 1f * timeColor);
            }
            // The snap waits until alpha has spent half a second at or below zero, so the jump
            // happens while the character is invisible. A futureFloor outside 0 to 2 moves nothing
            // but still ends the phase.
            if (timeColor < -0.5f)
            {
                switch (futureFloor)
                {
                    case 0:
                        // A step limit of 100 puts the character on the door in a single call.
                        transform.position = Vector3.MoveTowards(transform.position, Door1.transform.position, 100f);
                        currentFloor = 0;
                        break;
                    case 1:
                        transform.position = Vector3.MoveTowards(transform.position, Door2.transform.position, 100f);
                        currentFloor = 1;
                        break;
                    case 2:
                        transform.position = Vector3.MoveTowards(transform.position, Door3.transform.position, 100f);
                        currentFloor = 2;
                        break;
                }
                movingDoor = false;
                movedDoor = true;
            }
        }
        if (movedDoor)
        {
            // Counting from about -0.5 up past 1 makes the fade-in last roughly 1.5 seconds.
            timeColor += Time.deltaTime;
            foreach (SpriteRenderer sr in render.GetComponentsInChildren<SpriteRenderer>())
            {
                sr.color = new Color(1f, 1f, 1f, 1f * timeColor);
            }
            if (timeColor > 1f)
            {
                // After the fade-in, the walk to the pot resumes on the new floor.
                if (goingToPot)
                {
                    MoveToPot();
                }
                movedDoor = false;
            }
        }
        //GoingToPot
        if (goingToPot && !goingToDoor && !movingDoor && !movedDoor)
        {
            // Beyond 0.47 units on x, GoToAction re-aims the walk every frame. Inside that range
            // nothing here changes speed.
            if (Mathf.Abs(transform.position.x - PotWantActive.transform.position.x) > 0.47f)
            {
                GoToAction();
            }

        }
        // The flee is re-applied every frame (left at 2.5, trip dropped, buttons hidden) until
        // StopScare clears scared.
        if (scared)
        {
            goingToPot = false;
            speed = -2.5f;
            isLookingRight = false;
            canvas.GetComponent<CanvasControl>().HideFruitButton();
            canvas.GetComponent<CanvasControl>().HidePlantButton();
            canvas.GetComponent<CanvasControl>().OffAllPick();
        }

        if (isAttacking)
        {
            isLookingRight = false;
            // A new coroutine starts on each frame that isAttacking stays true. The first to
            // finish its delay throws the fruit and clears the flag, so the later ones throw
            // nothing.
            StartCoroutine(shoot());
        }

        anim.SetFloat("Speed", Mathf.Abs(speed));
    }

    /// <summary>
    /// Turns a pending door walk into the fade-out phase, easing the character to a stop; it does
    /// nothing unless GoToDoor has set goingToDoor.
    /// </summary>
    void MoveToDoor()
    {
        if (goingToDoor)
        {
            
            movingDoor = true;
            SlowMove();
            goingToDoor = false;
            timeColor = 1.5f;
        }
    }

    /// <summary>
    /// Keeps the character creeping at 0.5 in the facing direction for half a second, after which
    /// StopMove runs. Each call schedules one more StopMove.
    /// </summary>
    public void SlowMove()
    {
        if (isLookingRight)
        {
            speed = 0.5f;
        }
        else
        {
            speed = -0.5f;
        }
        Invoke("StopMove", 0.5f);
    }
    /// <summary>
    /// The order of the checks decides which pending action starts: a picked run first (skipped
    /// during a fade-out), then planting, watering, digging; at most one branch runs.
    /// </summary>
    void StopMove()
    {
        speed = 0;
        if (pickingRun && !movingDoor)
        {
            pickingRun = false;
            goingToPot = false;
            canvas.GetComponent<CanvasControl>().UnhidePlantButton();
        }
        else if (isPlanting)
        {
            // Planting reuses the Digging animation.
            anim.SetBool("Digging", isPlanting);
            goingToPot = false;
        }
        else if (isWatering)
        {
            timeCurAction = timeWater;
            anim.SetBool("Watering", isWatering);
            goingToPot = false;
        }
        else if (isDigging)
        {
            timeCurAction = timeDig;
            anim.SetBool("Digging", isDigging);
            goingToPot = false;
        }
        // Cleared in every case, so a door walk interrupted by SlowMove has to be started again.
        goingToDoor = false;
    }

    /// <summary>
    /// Heads at 1.2 toward the door of the current floor and flags goingToDoor. Example: on floor 1
    /// at x 3 with Door2 at x 1, speed becomes -1.2, facing left. Equal floors change nothing.
    /// </summary>
    void GoToDoor()
    {
        if (currentFloor != futureFloor)
        {
            switch (currentFloor)
            {
                case 0:
                    if(transform.position.x > Door1.transform.position.x)
                    {
                        speed = -1.2f;
                        isLookingRight = false;
                    }
                    else
                    {
                        speed = 1.2f;
                        isLookingRight = true;
                    }
                    break;
                case 1:
                    if (transform.position.x > Door2.transform.position.x)
                    {
                        speed = -1.2f;
                        isLookingRight = false;
                    }
                    else
                    {
                        speed = 1.2f;
                        isLookingRight = true;
                    }
                    break;
                case 2:
                    if (transform.position.x > Door3.transform.position.x)
                    {
                        speed = -1.2f;
                        isLookingRight = false;
                    }
                    else
                    {
                        speed = 1.2f;
                        isLookingRight = true;
                    }
                    break;
            }
            goingToDoor = true;

        }
    }

    public void GoToAction()
    {
        // Needs an object tagged ChosenPot that has PotsControl; the lookup result is used without
        // a null check.
        PotWantActive = GameObject.FindGameObjectWithTag("ChosenPot");
        potWantActive = PotWantActive.GetComponent<PotsControl>().curFloor;
        if (currentFloor == potWantActive)
        {
            MoveToPot();
        }
        else
        {
            futureFloor = potWantActive;
            GoToDoor();
        }
        // Set last so that Update keeps calling back here until the character is within range of
        // the pot.
        goingToPot = true;
    }

    /// <summary>
    /// Picks the direction by comparing x only; an equal x walks right.
    /// </summary>
    public void MoveToPot()
    {
        if(transform.position.x > PotWantActive.transform.position.x)
        {
            speed = -1.2f;
            isLookingRight = false;
        }
        else
        {
            speed = 1.2f;
            isLookingRight = true;
        }
    }

    public void ActiveDig()
    {
        // activatedDig stops a second call from restarting the timer; only CancelDig resets it.
        if(activatedDig == false)
        {
            timeCurAction = timeDig;
            isDigging = true;
            CancelMove();
            activatedDig = true;
        }

    }

    public void ActiveWater()
    {
        if (activatedWater == false)
        {
            timeCurAction = timeWater;
            isWatering = true;
            CancelMove();
            activatedWater = true;
        }
        
    }
    /// <summary>
    /// Unlike digging and watering, this has no repeat guard, and it times the action with timeDig.
    /// </summary>
    public void ActivePlant()
    {
        timeCurAction = timeDig;
        isPlanting = true;
        CancelMove();
    }

    public void CancelDig()
    {
        isDigging = false;
        anim.SetBool("Digging", isDigging);
        activatedDig = false;
    }

    public void CancelWater()
    {
        isWatering = false;
        anim.SetBool("Watering", isWatering);
        activatedWater = false;
    }

    public void CancelMove()
    {
        SlowMove();
    }

    /// <summary>
    /// Stops in place, plays the scare animation and cancels digging and watering. CancelInvoke
    /// drops every pending Invoke on this component, including StopMove and Flip. It then clears
    /// the trip flags, hides the canvas controls and schedules RunAway, which sets scared 0.9
    /// seconds later.
    /// </summary>
    public void Scare()
    {
        anim.SetBool("Scare", true);
        CancelDig();
        CancelWater();
        CancelInvoke();
        goingToPot = false;
        goingToDoor = false;
        isPlanting = false;
        isAttacking = false;
        finishChoosePot = false;
        canvas.GetComponent<CanvasControl>().HideFruitButton();
        canvas.GetComponent<CanvasControl>().HidePlantButton();
        canvas.GetComponent<CanvasControl>().OffAllPick();
        canvas.GetComponent<CanvasControl>().PlayerScare();
        canvas.GetComponent<CanvasControl>().groupPot.GetComponent<PotGroupControl>().ControlColorGroup(false);
        if(chosenPot != null)
        {
            chosenPot.GetComponent<PotsControl>().HideButtonFunction();
        }
        
        speed = 0;
        Invoke("RunAway", 0.9f);
    }

    void RunAway()
    {
        if (chosenPot != null)
        {
            chosenPot.GetComponent<PotsControl>().HideButtonFunction();
        }
            
        scared = true;

    }

    public void StopScare()
    {
        scared = false;
        anim.SetBool("Scare", scared);

        // Scared left the character facing left, so the flee eases to -0.5 before StopMove halts
        // it.
        SlowMove();
        canvas.GetComponent<CanvasControl>().UnhideFruitButton();
        canvas.GetComponent<CanvasControl>().UnhidePlantButton();
    }

    public IEnumerator shoot()
    {
        anim.SetBool("Throw", isAttacking);
        // The integer overload of Random.Range excludes its maximum, so kindAttack is 0 or 1.
        int kindAttack = Random.Range(0, 2);
        anim.SetInteger("KindAttack", kindAttack);
        yield return new WaitForSeconds(0.35f);
        // Checked again after the wind-up so that a Scare during those 0.35 seconds cancels the
        // throw.
        if (isAttacking)
        {
            GameObject Bullet = Instantiate(fruitBulletPrefab, spawnPoint.position, Quaternion.identity);
            // The force is always +500 on x, whatever the facing.
            Bullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(500, 0));
            isAttacking = false;
        }
        anim.SetBool("Throw", isAttacking);
    }
    //Layer变化
    public void ChangeLayer(int i)
    {
        switch (i)
        {
            case 0:
                leftFoot.GetComponent<SpriteRenderer>().sortingOrder = -30;
                leftShoes.GetComponent<SpriteRenderer>().sortingOrder = -29;
                break;
            case 1:
                leftHand.GetComponent<SpriteRenderer>().sortingOrder = -10;
                leftGloves.GetComponent<SpriteRenderer>().sortingOrder = -9;
                rightHand.GetComponent<SpriteRenderer>().sortingOrder = 10;
                rightGloves.GetComponent<SpriteRenderer>().sortingOrder = 11;
                break;
            case 2:
                leftHand.GetComponent<SpriteRenderer>().sortingOrder = -10;
                leftGloves.GetComponent<SpriteRenderer>().sortingOrder = -9;
                rightHand.GetComponent<SpriteRenderer>().sortingOrder = 10;
                rightGloves.GetComponent<SpriteRenderer>().sortingOrder = 11;
                rightFoot.GetComponent<SpriteRenderer>().sortingOrder = -5;
                rightShoes.GetComponent<SpriteRenderer>().sortingOrder = -4;
                break;
        }
        changeLayer = i;
    }

    /// <summary>
    /// Restores the orders for the case ChangeLayer last recorded; for example, case 0 sets the
    /// left foot back from -30 to -10.
    /// </summary>
    public void UnChangeLayer()
    {
        switch (changeLayer)
        {
            case 0:
                leftFoot.GetComponent<SpriteRenderer>().sortingOrder = -10;
                leftShoes.GetComponent<SpriteRenderer>().sortingOrder = -9;
                break;
            case 1:
                leftHand.GetComponent<SpriteRenderer>().sortingOrder = 10;
                leftGloves.GetComponent<SpriteRenderer>().sortingOrder = 11;
                rightHand.GetComponent<SpriteRenderer>().sortingOrder = -10;
                rightGloves.GetComponent<SpriteRenderer>().sortingOrder = -9;
                break;
            case 2:
                leftHand.GetComponent<SpriteRenderer>().sortingOrder = 10;
                leftGloves.GetComponent<SpriteRenderer>().sortingOrder = 11;
                rightHand.GetComponent<SpriteRenderer>().sortingOrder = -10;
                rightGloves.GetComponent<SpriteRenderer>().sortingOrder = -9;
                rightFoot.GetComponent<SpriteRenderer>().sortingOrder = -20;
                rightShoes.GetComponent<SpriteRenderer>().sortingOrder = -19;
                break;
        }
    }
    /// <summary>
    /// Plays the scare animation and runs at 1.8 in the facing direction; Start schedules it.
    /// </summary>
    void Flip()
    {
        anim.SetBool("Scare", true);
        if (isLookingRight)
        {
            speed = 1.8f;
        }
        else
        {
            speed = -1.8f;
        }

    }
    /// <summary>
    /// i of 0 or more stops the current sound and plays listAudio[i]; -1 only stops; any lower
    /// value plays listAudio[2] without stopping. Nothing plays while the AudioSource is disabled.
    /// </summary>
    public void PlayAudio(int i)
    {
        if (au.enabled == true)
        {
            if (i > -1)
            {
                au.Stop();
                au.PlayOneShot(listAudio[i], 1f);
            }
            else if (i == -1)
            {
                au.Stop();
            }
            else
            {
                au.PlayOneShot(listAudio[2], 1f);
            }

        }

    }
}
