/*
 * Runs the garden screen. It rebuilds the potted plants and the plant held in the "chosen slot"
 * from the shared GlobalControl state. Its button handlers dig up, replant, water, feed, upgrade
 * and sell plants, and open gift boxes; each writes the change back into the GlobalControl arrays,
 * indexed by pot ID. Per-frame motion is driven by flags: plantIsMovingForward, itemIsMoving and
 * addingGold are set by the handlers and cleared in Update when a target is reached. Timed
 * follow-ups such as closing the start panel, tutorial steps, star upgrades and re-enabling
 * buttons are chained with Invoke, so they depend on the fields still pointing at the same pot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class CanvasGardenControl : MonoBehaviour
{
    //canvas
    public GameObject buttonControl;
    public GameObject buttonPlant;
    public GameObject buttonWater;
    public GameObject buttonDrug;
    public Text countDrug;
    public GameObject buttonFertilizer;
    public Text countFertilizer;
    public GameObject buttonSell;
    public GameObject buttonAward;
    public Text countAward;
    //
    public Text countGold;
    /// <summary>
    /// Gold value currently shown in countGold; handlers set it to the old total before adding
    /// gold, and Update counts it up to the new total.
    /// </summary>
    public float curGold;
    public  Sprite dig;
    public  Sprite plant;
    public GameObject panelStart;
    public GameObject mainPanel;
    public GameObject frame;
    //
    public GameObject[] listTargetTutorial = new GameObject[10];
    public GameObject[] listButtonTutorial = new GameObject[10];
    //
    public GameObject awardPrefab;
    public GameObject fertilizerItem; 
    public GameObject growupDrugItem;
    public GameObject medicineItem;
    public GameObject cafeItem;
    public GameObject goldItem;
    public GameObject diamondItem;
    //
    public GameObject smokePrefab;
    public GameObject waterIcon;
    //
    GameObject global;
    /// <summary>
    /// Object tagged "GroupPot"; its GroupPotGardenControl holds the plant prefabs indexed by plant
    /// ID and the 33 pot positions indexed by pot ID.
    /// </summary>
    GameObject groupPot;
    /// <summary>
    /// Pot tagged "ChosenPot", looked up again at the start of each handler that acts on a pot;
    /// DelayUpStar and FinishSell use the value stored here rather than looking it up.
    /// </summary>
    public GameObject chosenPot;
    /// <summary>
    /// Plant object sitting in the chosen slot, or null when that slot is empty; MovePlant uses
    /// this null test to decide between digging up and planting.
    /// </summary>
    GameObject chosenPlant;
    /// <summary>
    /// Item sprite flown across the canvas by Update while itemIsMoving is set.
    /// </summary>
    GameObject chosenItem;
    /// <summary>
    /// Target point for the flying item: a random spot for gift-box items, or the chosen pot's
    /// button for fertilizer and drug.
    /// </summary>
    public Transform posItemCreated;
    //
    public GameObject starBoard;
    public GameObject sellBoard;
    //
    public bool itemIsMoving;
    public bool itemIsMovingRight;
    /// <summary>
    /// While set, Update glides chosenPlant toward the chosen-slot spot (3.65, -2.1);
    /// plantIsMovingRight is fixed when the glide starts.
    /// </summary>
    public bool plantIsMovingForward;
    public bool plantIsMovingRight;
    /// <summary>
    /// While set, Update raises curGold toward GlobalControl.gold and refreshes the gold label.
    /// </summary>
    public bool addingGold;
    //
    public Image imagePlantUpStar;
    /// <summary>
    /// Star anchors for the upgrade board, used for star levels 2 to 5 (level n uses index n - 2).
    /// </summary>
    public Transform[] listPosStar = new Transform[4];
    public GameObject star;
    public GameObject starAnim;
    public Image imagePlantSell;
    public Text priceSell;
    //
    public GameObject addFertilizerEffect;
    /// <summary>
    /// Fill shows waterInGarden as a fraction of 600, set every frame in Update.
    /// </summary>
    public Image waterBar;
    //
    public AudioClip[] listAudio = new AudioClip[10];
    /// <summary>
    /// Played through PlayOneShot by every handler; Start clears its clip when music is off, and
    /// ClosePanel enables the component.
    /// </summary>
    AudioSource au;
    //
    public GameObject tutorialBoard;
    public GameObject tutorial;
    public Text textTutorial;
    public GameObject guide;
    //
    int[] listLevelWaterPlant = new int[] { 0, 1, 2, 3, 1, 2, 1, 2, 1, 3, 2, 2, 1, 1, 1, 2, 1, 1, 2, 3, 1, 2, 2, 3, 1, 1, 1, 1, 2, 3, 2, 1, 2, 3, 1, 2, 3, 2, 3, 3, 2, 1, 1, 1, 2, 2, 2, 3};
    //
    // Use this for initialization
    void Start ()
    {
        // The start panel covers the scene until ClosePanel runs 2 seconds later through the
        // Invoke at the end of Start.
        panelStart.SetActive(true);
        //
        global = GameObject.FindGameObjectWithTag("Global");
        groupPot = GameObject.FindGameObjectWithTag("GroupPot");
        //
        au = GetComponent<AudioSource>();
        // With music off, the clip is cleared so the looping source has nothing to play; one-shot
        // effects still use au.
        if (!global.GetComponent<GlobalControl>().musicOn)
        {
            au.clip = null;
        }
        //
        if(global.GetComponent<GlobalControl>().plantInChosenSlot != 48)
        {
            buttonPlant.GetComponent<Image>().sprite = plant;
            frame.GetComponent<Animator>().enabled = true;
        }
        //
        for (int i=0; i<33; i++)
        {
            if (global.GetComponent<GlobalControl>().ListPlantsInGarden[i] != 48)
            {
                GameObject plantCreated = (GameObject)Instantiate(groupPot.GetComponent<GroupPotGardenControl>().listPlants[global.GetComponent<GlobalControl>().ListPlantsInGarden[i]], groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].transform.position, Quaternion.identity);
                plantCreated.transform.SetParent(groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].transform);
                groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].GetComponent<PotGardenControl>().plantChild = plantCreated;
                // A random animator speed of 0.8 to 1.2 keeps neighbouring plants from animating
                // in lockstep.
                plantCreated.GetComponent<PlantsControl>().timeColor = 9.9f;
                plantCreated.GetComponent<PlantsControl>().isAttacking = false;
                plantCreated.GetComponent<Animator>().speed = Random.Range(0.8f, 1.2f);
                // Size grows with star level, scale = 1.1 + 0.2 × star; a 1-star plant is 1.3 and
                // a 5-star plant is 2.1. PlantGrowUp uses the same formula.
                plantCreated.GetComponent<Transform>().localScale = new Vector2(1.1f + 0.2f * global.GetComponent<GlobalControl>().ListStarPlantGarden[i], 1.1f + 0.2f * global.GetComponent<GlobalControl>().ListStarPlantGarden[i]);
                //
                if(i==19)
                {
                    foreach(SpriteRenderer x in plantCreated.GetComponentsInChildren<SpriteRenderer>())
                    {
                        x.sortingLayerName = "BackGround";
                    }
                }
            }
        }
        // A plant kept in the chosen slot is rebuilt at the slot spot (3.65, -2.1) as a frozen,
        // 70%-opaque copy that does not grow or attack, matching what OpenAward and MovePlant
        // produce.
        if (global.GetComponent<GlobalControl>().plantInChosenSlot != 48)
        {
            GameObject plantCreated = (GameObject)Instantiate(groupPot.GetComponent<GroupPotGardenControl>().listPlants[global.GetComponent<GlobalControl>().plantInChosenSlot], new Vector2(3.65f, -2.1f), Quaternion.identity);
            plantCreated.transform.SetParent(groupPot.transform);
            plantCreated.GetComponent<PlantsControl>().growing = false;
            plantCreated.GetComponent<PlantsControl>().clock.SetActive(false);
            plantCreated.GetComponent<PlantsControl>().isAttacking = false;
            plantCreated.GetComponent<Animator>().enabled = false;
            plantCreated.GetComponent<Transform>().localScale = new Vector2(1.1f + 0.2f * global.GetComponent<GlobalControl>().starChosenPlant, 1.1f + 0.2f * global.GetComponent<GlobalControl>().starChosenPlant);
            foreach(SpriteRenderer x in plantCreated.GetComponentsInChildren<SpriteRenderer>())
            {
                x.color = new Color(1, 1, 1, 0.7f);
            }
            //
            chosenPlant = plantCreated;
        }
        //
        countDrug.text = "" + global.GetComponent<GlobalControl>().growUpDrug;
        countFertilizer.text = "" + global.GetComponent<GlobalControl>().fertilizer;
        countAward.text = "" + global.GetComponent<GlobalControl>().award;
        countGold.text = "" + global.GetComponent<GlobalControl>().gold;
        //
        Invoke("ClosePanel", 2f);
    }

    // Update is called once per frame
    void Update ()
    {
        // The water bar is full when waterInGarden is 600; Water needs more than 60, so a tenth of
        // the bar.
        waterBar.fillAmount = global.GetComponent<GlobalControl>().waterInGarden / 600f;
        //
        if (plantIsMovingForward)
        {
            if (plantIsMovingRight)
            {
                // Each step moves by 5 × deltaTime × the remaining distance, so the plant slows as
                // it nears the slot. For example, at 2 units away and 60 fps it moves about 0.17
                // units. Reaching the target on either axis ends the glide.
                if (chosenPlant.transform.position.x < 3.65f)
                {
                    chosenPlant.transform.Translate(Vector2.right * 5 * Time.deltaTime * Mathf.Abs(chosenPlant.transform.position.x - 3.65f));
                }
                else
                {
                    plantIsMovingForward = false;
                }
            }
            else
            {
                if (chosenPlant.transform.position.x > 3.65f)
                {
                    chosenPlant.transform.Translate(Vector2.left * 5 * Time.deltaTime * Mathf.Abs(chosenPlant.transform.position.x - 3.65f));
                }
                else
                {
                    plantIsMovingForward = false;
                }
            }
            //
            if (chosenPlant.transform.position.y > -2.1f)
            {
                chosenPlant.transform.Translate(Vector2.down * 5 * Time.deltaTime * Mathf.Abs(chosenPlant.transform.position.y + 2.1f));
            }
            else
            {
                plantIsMovingForward = false;
            }
        }
        //
        if (itemIsMoving)
        {
            if (itemIsMovingRight)
            {
                // The item uses the same easing at rate 3 and stops once it is within 10 units of
                // the target on either axis, which is in canvas units because the item is parented
                // to the canvas.
                if(chosenItem.transform.position.x < posItemCreated.transform.position.x - 10)
                {
                    chosenItem.transform.Translate(Vector2.right * 3 * Time.deltaTime * Mathf.Abs(chosenItem.transform.position.x - posItemCreated.transform.position.x));
                }
                else
                {
                    itemIsMoving = false;
                }
            }
            else
            {
                if(chosenItem.transform.position.x > posItemCreated.transform.position.x + 10)
                {
                    chosenItem.transform.Translate(Vector2.left * 3 * Time.deltaTime * Mathf.Abs(chosenItem.transform.position.x - posItemCreated.transform.position.x));
                }
                else
                {
                    itemIsMoving = false;
                }
            }
            //
            if (chosenItem.transform.position.y > posItemCreated.transform.position.y - 10)
            {
                chosenItem.transform.Translate(Vector2.down * 3 * Time.deltaTime * Mathf.Abs(chosenItem.transform.position.y - posItemCreated.transform.position.y));
            }
            else
            {
                itemIsMoving = false;
            }
        }
        //
        if (addingGold)
        {
            if (curGold < global.GetComponent<GlobalControl>().gold)
            {
                // The +1 keeps the step from shrinking to nothing, so the counter reaches the
                // target instead of only approaching it. For example, with 100 shown, 600 owned
                // and deltaTime 0.02, the step is 0.1 × 501 ≈ 50.
                curGold += Time.deltaTime * 5 * (global.GetComponent<GlobalControl>().gold - curGold + 1);
                countGold.text = "" + (int) curGold;
            }
            else
            {
                addingGold = false;
            }
        }	
	}

    /// <summary>
    /// Runs once, 2 seconds after Start. It puts a water icon on every planted pot whose stored
    /// water date is below timeRemaining, which means the pot can be watered now. It also settles
    /// the tutorial step, enables audio and removes the start panel.
    /// </summary>
    void ClosePanel()
    {
        for (int i = 0; i < 33; i++)
        {
            if (global.GetComponent<GlobalControl>().ListPlantsInGarden[i] != 48 && global.GetComponent<GlobalControl>().ListDateWaterGarden[i] < global.GetComponent<GlobalControl>().timeRemaining)
            {
                GameObject water = (GameObject)Instantiate(waterIcon, new Vector2(groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].transform.position.x, groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].transform.position.y - 0.1f), Quaternion.identity);
                water.transform.SetParent(groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].GetComponent<PotGardenControl>().plantChild.transform);
                water.GetComponent<Transform>().localScale = new Vector3(0.7f, 0.7f, 1);
            }
        }
        //
        if(global.GetComponent<GlobalControl>().IDTutorial == 17)
        {
            tutorialBoard.SetActive(true);
            mainPanel.SetActive(true);
        }
        else if(global.GetComponent<GlobalControl>().IDTutorial < 22)
        {
            global.GetComponent<GlobalControl>().IDTutorial = 22;
        }
        //
        au.enabled = true;
        Destroy(panelStart);
    }
    /// <summary>
    /// Closing the intro board starts the guided steps: LoadTutorial fires 3 seconds later, and a
    /// hint about the gift box shows for 7 seconds.
    /// </summary>
    public void QuitTutorialBoard()
    {
        tutorialBoard.SetActive(false);
        Invoke("LoadTutorial", 3f);
        au.PlayOneShot(listAudio[0]);
        guide.SetActive(true);
        guide.GetComponentInChildren<Text>().text = "open the gift box to get random plant, gold or item";
        Invoke("OffGuide", 7f);
    }
    /// <summary>
    /// Shows the pointer for the current IDTutorial step (17 open box, 18 choose pot, 19 plant, 20
    /// water) over the matching target. Step 21 only shows a hint and advances the ID itself,
    /// because it has no button for ButtonTutorial to handle.
    /// </summary>
    public void LoadTutorial()
    {
        switch (global.GetComponent<GlobalControl>().IDTutorial)
        {
            case 17: // open box
                listTargetTutorial[0].SetActive(true);
                tutorial.SetActive(true);
                // Flipping the pointer vertically lets it point from the other side. Its Text
                // child is flipped too, so the combined scale leaves the label upright.
                tutorial.transform.localScale = new Vector3(1, -1, 1);
                tutorial.transform.FindChild("Text").transform.localScale = new Vector3(1, -1, 1);
                tutorial.transform.position = listTargetTutorial[0].transform.position;
                textTutorial.text = "Open";
                break;
            case 18:
                listTargetTutorial[1].SetActive(true);
                tutorial.SetActive(true);
                tutorial.transform.localScale = new Vector3(1, 1, 1);
                tutorial.transform.FindChild("Text").transform.localScale = new Vector3(1, 1, 1);
                tutorial.transform.position = listTargetTutorial[1].transform.position;
                textTutorial.text = "Choose Pot";
                break;
            case 19:
                listTargetTutorial[2].SetActive(true);
                tutorial.SetActive(true);
                tutorial.transform.localScale = new Vector3(1, -1, 1);
                tutorial.transform.FindChild("Text").transform.localScale = new Vector3(1, -1, 1);
                tutorial.transform.position = listTargetTutorial[2].transform.position;
                textTutorial.text = "Plant";
                break;
            case 20:
                listTargetTutorial[3].SetActive(true);
                tutorial.SetActive(true);
                tutorial.transform.position = listTargetTutorial[3].transform.position;
                textTutorial.text = "Water";
                guide.SetActive(true);
                guide.GetComponentInChildren<Text>().text = "when watering, you'll have a chance upgrade maximum star level for plant kinds in battle";
                Invoke("OffGuide", 5f);
                break;
            case 21:
                guide.SetActive(true);
                guide.GetComponentInChildren<Text>().text = "after watering is completed, you must wait about 20 - 30 minute to be continuos watering for it";
                Invoke("OffGuide", 7f);
                global.GetComponent<GlobalControl>().IDTutorial++;
                break;
            default:
                break;
        }
    }
    void OffGuide()
    {
        guide.SetActive(false);
    }
    /// <summary>
    /// Handles a press on tutorial target i by doing the real action, then hides the pointer and
    /// advances IDTutorial straight away. The delayed LoadTutorial therefore shows the next step;
    /// after watering (i = 3) it waits 6 seconds, for step 21.
    /// </summary>
    public void ButtonTutorial(int i)
    {
        switch (i)
        {
            case 0:
                // Passing plant prefab 0 instead of an object named "Award" skips the random roll,
                // so the tutorial box always gives that plant.
                OpenAward(groupPot.GetComponent<GroupPotGardenControl>().listPlants[0]);
                Invoke("LoadTutorial", 1f);
                break;
            case 1:
                // The tutorial always selects pot 18 for the planting steps.
                GetComponentInChildren<ButtonPotInGardenControl>().ChoosePot(18);
                Invoke("LoadTutorial", 1f);
                break;
            case 2:
                MovePlant();
                Invoke("LoadTutorial", 1f);
                break;
            case 3:
                Water();
                Invoke("LoadTutorial", 6f);
                break;
            default:
                break;
        }
        listTargetTutorial[i].SetActive(false);
        tutorial.SetActive(false);
        global.GetComponent<GlobalControl>().IDTutorial++;
    }
    //
    public void OpenAward(GameObject awardCanReceive)
    {
        // A box opens only if one is owned and the chosen slot is empty (48); otherwise the error
        // sound plays. A box can yield a plant, and the plant must go into the chosen slot.
        if (global.GetComponent<GlobalControl>().award > 0 && global.GetComponent<GlobalControl>().plantInChosenSlot == 48)
        {
            int locationAward = 0;
            // The prefab name "Award" means a random box. Any other prefab is given as is, and
            // locationAward stays 0, which routes it to the plant branch below.
            if (awardCanReceive.name == "Award")
            {
                int count = 0;
                for (int i = 0; i < 48; i++)
                {
                    if (global.GetComponent<GlobalControl>().ListPlantUnlock[i])
                    {
                        count++;
                    }
                }
                // Rolls 0 to 99 plus three extra rolls per unlocked plant. 0–47 is any plant by
                // ID, 48–62 fertilizer (15 rolls), 63 drug, 64–68 medicine, 69–79 cafe, 80–98
                // gold, 99 diamond. Each roll from 100 upward maps to an unlocked plant.
                locationAward = Random.Range(0, 100 + count * 3);
                if (locationAward < 48)
                {
                    awardPrefab = groupPot.GetComponent<GroupPotGardenControl>().listPlants[locationAward];
                }
                else if (locationAward < 63)
                {
                    awardPrefab = fertilizerItem;
                }
                else if (locationAward < 64)
                {
                    awardPrefab = growupDrugItem;
                }
                else if (locationAward < 69)
                {
                    awardPrefab = medicineItem;
                }
                else if (locationAward < 80)
                {
                    awardPrefab = cafeItem;
                }
                else if (locationAward < 99)
                {
                    awardPrefab = goldItem;
                }
                else if (locationAward < 100)
                {
                    awardPrefab = diamondItem;
                }
                else
                {
                    // Each unlocked plant owns three consecutive rolls. For example, with plants
                    // 2, 5 and 9 unlocked, a roll of 104 gives x = 1; ID reaches 2 at plant 5, so
                    // plant 5 is awarded.
                    int x = (locationAward - 100) / 3;
                    int ID = 0;
                    for (int i = 0; i < 48; i++)
                    {
                        if (global.GetComponent<GlobalControl>().ListPlantUnlock[i])
                        {
                            ID++;
                        }
                        if (x < ID)
                        {
                            awardPrefab = groupPot.GetComponent<GroupPotGardenControl>().listPlants[i];
                            break;
                        }
                    }
                }
            }
            else
            {
                awardPrefab = awardCanReceive;
            }
            //
            GameObject smoke = (GameObject)Instantiate(smokePrefab, new Vector2(-3.9f, 1.8f), Quaternion.identity);
            smoke.GetComponent<Transform>().localScale = new Vector2(2, 2);
            //
            if (locationAward > 47 && locationAward < 100)
            {
                GameObject itemCreated = (GameObject)Instantiate(awardPrefab, buttonAward.transform.position, Quaternion.identity);
                // The random target lies within x 150–350 and y 225–405 in canvas space.
                posItemCreated.transform.position = new Vector2(Random.Range(150, 350), Random.Range(225, 405));
                itemCreated.transform.SetParent(transform);
                chosenItem = itemCreated;
                itemIsMoving = true;
                itemIsMovingRight = true;
                au.PlayOneShot(listAudio[5], 1);
            }
            else if(locationAward < 48 || locationAward > 99 || awardCanReceive != null)
            {
                GameObject plantCreated = (GameObject)Instantiate(awardPrefab, new Vector2(-3.9f, 1.5f), Quaternion.identity);
                plantCreated.transform.SetParent(groupPot.transform);
                //
                plantCreated.GetComponent<PlantsControl>().growing = false;
                plantCreated.GetComponent<PlantsControl>().clock.SetActive(false);
                plantCreated.GetComponent<PlantsControl>().isAttacking = false;
                plantCreated.GetComponent<Animator>().enabled = false;
                plantCreated.GetComponent<Transform>().localScale = new Vector2(1.3f, 1.3f);
                foreach (SpriteRenderer x in plantCreated.GetComponentsInChildren<SpriteRenderer>())
                {
                    x.color = new Color(1, 1, 1, 0.7f);
                }
                //
                chosenPlant = plantCreated;
                plantIsMovingForward = true;
                if(chosenPlant.transform.position.x < 3.65f)
                {
                    plantIsMovingRight = true;
                }
                else
                {
                    plantIsMovingRight = false;
                }
                global.GetComponent<GlobalControl>().plantInChosenSlot = plantCreated.GetComponent<PlantsControl>().IDPlant;
                global.GetComponent<GlobalControl>().starChosenPlant = 1;
                global.GetComponent<GlobalControl>().dateWaterChosenSlot = (int)global.GetComponent<GlobalControl>().timeRemaining;
                frame.GetComponent<Animator>().enabled = true;
                buttonPlant.GetComponent<Image>().sprite = plant;
                //
                GameObject water = (GameObject)Instantiate(waterIcon, new Vector2(-3.9f, 1.4f), Quaternion.identity);
                water.transform.SetParent(plantCreated.transform);
                water.GetComponent<Transform>().localScale = new Vector3(0.7f, 0.7f, 1);
                water.GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0.7f);
                //
                au.PlayOneShot(listAudio[4], 1);
            }
            // The count is spent in either branch. The box button is then greyed and disabled for
            // 1 second, through ResetButtonAward, to prevent double opens.
            global.GetComponent<GlobalControl>().award--;
            countAward.text = "" + global.GetComponent<GlobalControl>().award;
            buttonAward.GetComponent<Button>().enabled = false;
            buttonAward.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
            Invoke("ResetButtonAward", 1f);
        }
        else
        {
            au.PlayOneShot(listAudio[2], 1);
        }
    }
    /// <summary>
    /// Restores the box button that OpenAward disabled.
    /// </summary>
    void ResetButtonAward()
    {
        buttonAward.GetComponent<Button>().enabled = true;
        buttonAward.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }
    /// <summary>
    /// Toggles between digging and planting. If the selected pot has a plant and the chosen slot is
    /// empty, the plant and its star, water count and water date move into the chosen-slot fields.
    /// If the pot is empty and the slot holds a plant, they move back into the pot. Any other
    /// combination only plays the error sound.
    /// </summary>
    public void MovePlant()
    {
        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
        if (chosenPot.GetComponent<PotGardenControl>().plantChild != null && chosenPlant == null)
        {
            global.GetComponent<GlobalControl>().plantInChosenSlot = global.GetComponent<GlobalControl>().ListPlantsInGarden[chosenPot.GetComponent<PotGardenControl>().IDPot];
            global.GetComponent<GlobalControl>().starChosenPlant = global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot];
            global.GetComponent<GlobalControl>().timeWaterChosenSlot = global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot];
            global.GetComponent<GlobalControl>().dateWaterChosenSlot = global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot];
            //
            global.GetComponent<GlobalControl>().ListPlantsInGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 48;
            global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 1;
            global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 0;
            global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 0;
            //
            chosenPlant = chosenPot.GetComponent<PotGardenControl>().plantChild;
            plantIsMovingForward = true;
            if (chosenPlant.transform.position.x < 3.65f)
            {
                plantIsMovingRight = true;
            }
            else
            {
                plantIsMovingRight = false;
            }
            // Reparenting to groupPot detaches the plant from its pot so Update can glide it to
            // the slot; the faded colour marks it as held.
            chosenPlant.transform.SetParent(groupPot.transform);
            chosenPlant.GetComponent<Animator>().enabled = false;
            foreach(SpriteRenderer x in chosenPlant.GetComponentsInChildren<SpriteRenderer>())
            {
                x.color = new Color(1, 1, 1, 0.7f);
            }
            chosenPot.GetComponent<PotGardenControl>().plantChild = null;
            //
            frame.GetComponent<Animator>().enabled = true;
            buttonPlant.GetComponent<Image>().sprite = plant;
            //
            au.PlayOneShot(listAudio[1], 1);
        }
        else if (chosenPot.GetComponent<PotGardenControl>().plantChild == null && chosenPlant != null)
        {
            // Plant IDs 27–31 may only go in pots 30–32, and every other plant only in pots 0–29.
            // For example, plant 28 is refused in pot 5 and accepted in pot 31.
            if ((global.GetComponent<GlobalControl>().plantInChosenSlot > 26 && global.GetComponent<GlobalControl>().plantInChosenSlot < 32 && chosenPot.GetComponent<PotGardenControl>().IDPot > 29) 
                || ((global.GetComponent<GlobalControl>().plantInChosenSlot < 27 || global.GetComponent<GlobalControl>().plantInChosenSlot > 31) && chosenPot.GetComponent<PotGardenControl>().IDPot < 30))
            {
                global.GetComponent<GlobalControl>().ListPlantsInGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = global.GetComponent<GlobalControl>().plantInChosenSlot;
                global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = global.GetComponent<GlobalControl>().starChosenPlant;
                global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = global.GetComponent<GlobalControl>().timeWaterChosenSlot;
                global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = global.GetComponent<GlobalControl>().dateWaterChosenSlot;
                //
                global.GetComponent<GlobalControl>().plantInChosenSlot = 48;
                global.GetComponent<GlobalControl>().starChosenPlant = 1;
                global.GetComponent<GlobalControl>().timeWaterChosenSlot = 0;
                global.GetComponent<GlobalControl>().dateWaterChosenSlot = 0;
                //
                chosenPlant.transform.position = chosenPot.transform.position;
                chosenPlant.transform.SetParent(chosenPot.transform);
                chosenPlant.GetComponent<Animator>().enabled = true;
                chosenPot.GetComponent<PotGardenControl>().plantChild = chosenPlant;
                frame.GetComponent<Animator>().enabled = false;
                // Full opacity is restored only on renderers under the plant's spRender, which
                // undoes the 0.7 fade applied when it was picked up or created.
                foreach (SpriteRenderer x in chosenPlant.GetComponent<PlantsControl>().spRender.GetComponentsInChildren<SpriteRenderer>())
                {
                    x.color = new Color(1, 1, 1, 1);
                }
                plantIsMovingForward = false;
                chosenPlant = null;
                buttonPlant.GetComponent<Image>().sprite = dig;
                // Called after the pot arrays change so GroupPotGardenControl can refresh from the
                // new water dates.
                groupPot.GetComponent<GroupPotGardenControl>().UpdateDateWater();
                au.PlayOneShot(listAudio[0], 1);
            }
            else
            {
                au.PlayOneShot(listAudio[2], 1);
                // On a refused pot, the first empty pot in the range the held plant may use is
                // selected instead. If every pot in that range is full, nothing is selected.
                GameObject potControl = GameObject.Find("CanvasGarden/ButtonPots");
                if (global.GetComponent<GlobalControl>().plantInChosenSlot < 27 || global.GetComponent<GlobalControl>().plantInChosenSlot > 31)
                {
                    for (int i = 0; i < 30; i++)
                    {
                        if (global.GetComponent<GlobalControl>().ListPlantsInGarden[i] == 48)
                        {
                            potControl.GetComponent<ButtonPotInGardenControl>().ChoosePot(i);
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (global.GetComponent<GlobalControl>().ListPlantsInGarden[i + 30] == 48)
                        {
                            potControl.GetComponent<ButtonPotInGardenControl>().ChoosePot(i + 30);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            au.PlayOneShot(listAudio[2], 1);
        }
    }
    /// <summary>
    /// Watering needs more than 60 water in the garden, a plant in the selected pot and a stored
    /// water date below timeRemaining.
    /// </summary>
    public void Water()
    {
        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
        if (global.GetComponent<GlobalControl>().waterInGarden > 60 && chosenPot.GetComponent<PotGardenControl>().plantChild != null && global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] < global.GetComponent<GlobalControl>().timeRemaining)
        {
            HideButtonControl();
            groupPot.GetComponent<GroupPotGardenControl>().Water();
            //
            global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]++;
            global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = (int) global.GetComponent<GlobalControl>().timeRemaining + Random.Range(1200, 1800);
            //
            int locationRandom = Random.Range(0, 100);
            int[] listPercentWater = new int[5];
            // listLevelWaterPlant gives each of the 48 plant IDs a difficulty level from 0 to 3.
            // The level selects a row of star-up chances, and the column is the current star minus
            // one. For example, a level 2 plant at 3 stars gets 20, so a roll of 0–19 out of 100
            // upgrades it. At 5 stars the chance is 0.
            switch (listLevelWaterPlant[chosenPot.GetComponent<PotGardenControl>().plantChild.GetComponent<PlantsControl>().IDPlant])
            {
                case 0:
                    listPercentWater = new int[5] { 100, 60, 40, 30, 0 };
                    break;
                case 1:
                    listPercentWater = new int[5] { 50, 40, 30, 20, 0 };
                    break;
                case 2:
                    listPercentWater = new int[5] { 40, 30, 20, 15, 0 };
                    break;
                case 3:
                    listPercentWater = new int[5] { 30, 20, 15, 10, 0 };
                    break;
                default:
                    break;
            }
            // Star levels must stay within 1 to 5 here, or the index falls outside the five-entry
            // table.
            int x = listPercentWater[global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] - 1];
            //
            if (locationRandom < x)
            {
                // The star rises as with the drug, which also raises the plant's best star and shows it.
                DelayUpStar();
            }
            // isWatering is raised 0.7 seconds later, for 1.5 seconds, through BoolWaterTrue and
            // BoolWaterFalse.
            Invoke("BoolWaterTrue", 0.7f);
            au.PlayOneShot(listAudio[0], 1);
        }
        else
        {
            au.PlayOneShot(listAudio[2], 1);
        }
    }
    /// <summary>
    /// Raises the shared isWatering flag for 1.5 seconds with the water sound; BoolWaterFalse
    /// clears it.
    /// </summary>
    void BoolWaterTrue()
    {
        global.GetComponent<GlobalControl>().isWatering = true;
        au.PlayOneShot(listAudio[9], 1);
        Invoke("BoolWaterFalse", 1.5f);
    }
    void BoolWaterFalse()
    {
        global.GetComponent<GlobalControl>().isWatering = false;
    }
    /// <summary>
    /// Plays the click, then leaves for the plant selection scene 0.3 seconds later.
    /// </summary>
    public void ChoosePlant()
    {
        au.PlayOneShot(listAudio[1], 1);
        Invoke("LoadOtherScene", 0.3f);
    }
    void LoadOtherScene()
    {
        // Garden state is saved through WriteJson before the scene changes, because the scene load
        // replaces this scene's objects.
        global.GetComponent<WriteJson>().SaveData();
        Application.LoadLevel("ChoosePlant");
    }
    /// <summary>
    /// A time scale of 0 halts every time-scaled update, Invoke delay and WaitForSeconds until the
    /// scale is restored.
    /// </summary>
    void TakePlant()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Credits one unit of the collected item, by index 0 drug, 1 fertilizer, 2 medicine, 3 cafe, 4
    /// 100 gold, 5 500 gold. For gold, curGold is set to the old total first so Update animates the
    /// counter up to the new total.
    /// </summary>
    public void UpdateViewItem(int i)
    {
        switch (i)
        {
            case 0: // growupDrug
                global.GetComponent<GlobalControl>().growUpDrug += 1;
                countDrug.text = "" + global.GetComponent<GlobalControl>().growUpDrug;
                break;
            case 1: // fertilizer
                global.GetComponent<GlobalControl>().fertilizer += 1;
                countFertilizer.text = "" + global.GetComponent<GlobalControl>().fertilizer;
                break;
            case 2: // medicine
                global.GetComponent<GlobalControl>().medicine += 1;
                break;
            case 3: // cafe
                global.GetComponent<GlobalControl>().cafe += 1;
                break;
            case 4: // gold 100
                curGold = global.GetComponent<GlobalControl>().gold;
                global.GetComponent<GlobalControl>().gold += 100;
                addingGold = true;
                au.PlayOneShot(listAudio[6], 1);
                break;
            case 5: // gold 500
                curGold = global.GetComponent<GlobalControl>().gold;
                global.GetComponent<GlobalControl>().gold += 500;
                addingGold = true;
                au.PlayOneShot(listAudio[6], 1);
                break;
            default:
                break;
        }
    }
    //
    public void OpenStarBoard(int ID)
    {
        // Shows the plant with its best star level. Levels below the best get static stars, and
        // the newly reached level gets the animated star. For example, at best 4, static stars go
        // at anchors 0 and 1 and the animated one at anchor 2. A best of 1 shows no stars.
        starBoard.SetActive(true);
        mainPanel.SetActive(true);
        imagePlantUpStar.sprite = global.GetComponent<GlobalControl>().ListSpritePlant[ID];
        //
        for (int i=2; i<=global.GetComponent<GlobalControl>().ListStarOfPlant[ID]; i++)
        {
            //
            if(i < global.GetComponent<GlobalControl>().ListStarOfPlant[ID])
            {
                GameObject star1 = (GameObject)Instantiate(star, listPosStar[i-2].transform.position, Quaternion.identity);
                star1.transform.SetParent(imagePlantUpStar.transform);
                star1.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            }
            //
            if (i == global.GetComponent<GlobalControl>().ListStarOfPlant[ID])
            {
                GameObject starUp = (GameObject)Instantiate(starAnim, listPosStar[i-2].transform.position, Quaternion.identity);
                starUp.transform.SetParent(imagePlantUpStar.transform);
                starUp.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            }
        }
        //
        au.PlayOneShot(listAudio[8], 1);
    }
    /// <summary>
    /// Destroys the stars OpenStarBoard added under the plant image so the next opening does not
    /// stack on old ones.
    /// </summary>
    public void CloseStarBoard()
    {
        foreach(Transform child in imagePlantUpStar.transform)
        {
            Destroy(child.gameObject);
        }
        starBoard.SetActive(false);
        mainPanel.SetActive(false);
        au.PlayOneShot(listAudio[0], 1);
    }
    //
    public IEnumerator PlantGrowUp(int ID)
    {
        // Waits 2 seconds so the resize follows the upgrade effect, then rescales pot ID's plant
        // from its current star using the same formula as Start.
        yield return new WaitForSeconds(2);
        groupPot.GetComponent<GroupPotGardenControl>().listPosPot[ID].GetComponent<PotGardenControl>().plantChild.GetComponent<Transform>().localScale = new Vector2(1.1f + 0.2f * global.GetComponent<GlobalControl>().ListStarPlantGarden[ID], 1.1f + 0.2f * global.GetComponent<GlobalControl>().ListStarPlantGarden[ID]);
    }
    /// <summary>
    /// Shows the sell board for the selected pot with price star² × 10 + star × 2 × water count.
    /// For example, a 3-star plant watered 4 times sells for 90 + 24 = 114.
    /// </summary>
    public void OpenSellBoard()
    {
        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
        if (chosenPot.GetComponent<PotGardenControl>().plantChild != null)
        {
            sellBoard.SetActive(true);
            mainPanel.SetActive(true);
            imagePlantSell.sprite = global.GetComponent<GlobalControl>().ListSpritePlant[chosenPot.GetComponent<PotGardenControl>().plantChild.GetComponent<PlantsControl>().IDPlant];
            priceSell.text = "" + ((global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]) * (global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]) * 10
                                   + (global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]) * 2 * global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]);
            au.PlayOneShot(listAudio[0], 1);
        }
        else
        {
            au.PlayOneShot(listAudio[2], 1);
        }
    }
    /// <summary>
    /// Closes the sell board without selling.
    /// </summary>
    public void CloseSellBoard()
    {
        sellBoard.SetActive(false);
        mainPanel.SetActive(false);
        au.PlayOneShot(listAudio[1], 1);
    }
    /// <summary>
    /// Uses chosenPot as set by OpenSellBoard and repeats its price formula, so the gold paid
    /// matches the shown price only while the pot and its data are unchanged. The plant object is
    /// destroyed and the pot reset to the empty defaults.
    /// </summary>
    public void FinishSell()
    {
        sellBoard.SetActive(false);
        mainPanel.SetActive(false);
        // The old total goes into curGold so the gold counter animates up to the new total.
        curGold = global.GetComponent<GlobalControl>().gold;
        global.GetComponent<GlobalControl>().gold += (global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]) * (global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]) * 10
                                   + (global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]) * 2 * global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot];
        addingGold = true;
        au.PlayOneShot(listAudio[6], 1);
        Destroy(chosenPot.GetComponent<PotGardenControl>().plantChild);
        //
        global.GetComponent<GlobalControl>().ListPlantsInGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 48;
        global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 1;
        global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 0;
        global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = 0;
        au.PlayOneShot(listAudio[0], 1);
    }
    /// <summary>
    /// Fertilizer only works while the pot is still waiting after a watering (date above
    /// timeRemaining) and the plant is below 5 stars.
    /// </summary>
    public void UseFertilizer()
    {
        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
        if(global.GetComponent<GlobalControl>().fertilizer > 0 && chosenPot.GetComponent<PotGardenControl>().plantChild != null && global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] > global.GetComponent<GlobalControl>().timeRemaining && global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] < 5)
        {
            HideButtonControl();
            global.GetComponent<GlobalControl>().fertilizer--;
            countFertilizer.text = "" + global.GetComponent<GlobalControl>().fertilizer;
            GameObject itemCreated = (GameObject)Instantiate(fertilizerItem, buttonFertilizer.transform.position, Quaternion.identity);
            // The flying copy has its item script turned off and its children removed, so it is
            // only a visual and does not act like a collectable gift-box item.
            itemCreated.GetComponent<ItemUpdateControl>().enabled = false;
            foreach (Transform child in itemCreated.transform)
            {
                Destroy(child.gameObject);
            }
            itemCreated.transform.SetParent(transform);
            chosenItem = itemCreated;
            itemIsMoving = true;
            posItemCreated.transform.position = gameObject.GetComponentInChildren<ButtonPotInGardenControl>().listPots[chosenPot.GetComponent<PotGardenControl>().IDPot].transform.position;
            if(buttonFertilizer.transform.position.x < posItemCreated.transform.position.x)
            {
                itemIsMovingRight = true;
            }
            else
            {
                itemIsMovingRight = false;
            }
            //
            global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] = (int) global.GetComponent<GlobalControl>().timeRemaining + 5;
            global.GetComponent<GlobalControl>().ListTimeWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] += 3;
            Instantiate(addFertilizerEffect, chosenPot.transform.position, Quaternion.identity);
            //
            au.PlayOneShot(listAudio[0], 1);
            au.PlayOneShot(listAudio[7], 1);
        }
        else
        {
            au.PlayOneShot(listAudio[2], 1);
        }
    }
    /// <summary>
    /// Has the same preconditions as fertilizer. It spends one drug, flies a copy to the pot and
    /// raises the star 1.5 seconds later through DelayUpStar.
    /// </summary>
    public void UseDrug() // growupDrug
    {
        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
        if (global.GetComponent<GlobalControl>().growUpDrug > 0 && chosenPot.GetComponent<PotGardenControl>().plantChild != null && global.GetComponent<GlobalControl>().ListDateWaterGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] > global.GetComponent<GlobalControl>().timeRemaining && global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot] < 5)
        {
            HideButtonControl();
            global.GetComponent<GlobalControl>().growUpDrug--;
            countDrug.text = "" + global.GetComponent<GlobalControl>().growUpDrug;
            GameObject itemCreated = (GameObject)Instantiate(growupDrugItem, buttonDrug.transform.position, Quaternion.identity);
            itemCreated.GetComponent<ItemUpdateControl>().enabled = false;
            foreach(Transform child in itemCreated.transform)
            {
                Destroy(child.gameObject);
            }
            itemCreated.transform.SetParent(buttonDrug.transform);
            chosenItem = itemCreated;
            itemIsMoving = true;
            posItemCreated.transform.position = gameObject.GetComponentInChildren<ButtonPotInGardenControl>().listPots[chosenPot.GetComponent<PotGardenControl>().IDPot].transform.position;
            if (buttonDrug.transform.position.x < posItemCreated.transform.position.x)
            {
                itemIsMovingRight = true;
            }
            else
            {
                itemIsMovingRight = false;
            }
            // DelayUpStar reads chosenPot when it runs, so it upgrades whichever pot that field
            // refers to 1.5 seconds from now.
            Invoke("DelayUpStar", 1.5f);
            //
            Instantiate(addFertilizerEffect, chosenPot.transform.position, Quaternion.identity);
            au.PlayOneShot(listAudio[0], 1);
            au.PlayOneShot(listAudio[7], 1);
        }
        else
        {
            au.PlayOneShot(listAudio[2], 1);
        }
    }
    /// <summary>
    /// Raises the selected pot's star by one and schedules the resize. If the pot's star now
    /// exceeds the best star recorded for that plant ID, it raises the best by one and shows the
    /// upgrade board. For example, a pot going to 3 stars while the best is 2 sets the best to 3.
    /// </summary>
    void DelayUpStar()
    {
        global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponent<PotGardenControl>().IDPot]++;
        StartCoroutine(PlantGrowUp(chosenPot.GetComponent<PotGardenControl>().IDPot));
        //
        if (global.GetComponent<GlobalControl>().ListStarPlantGarden[chosenPot.GetComponentInParent<PotGardenControl>().IDPot] > global.GetComponent<GlobalControl>().ListStarOfPlant[chosenPot.GetComponentInChildren<PlantsControl>().IDPlant])
        {
            global.GetComponent<GlobalControl>().ListStarOfPlant[chosenPot.GetComponentInChildren<PlantsControl>().IDPlant]++;
            OpenStarBoard(chosenPot.GetComponentInChildren<PlantsControl>().IDPlant);
        }
    }
    /// <summary>
    /// Disables every button under buttonControl and tints its images (blue channel full, 70%
    /// alpha) for 3 seconds. This stops another action from starting while a water, fertilizer or
    /// drug action plays out.
    /// </summary>
    void HideButtonControl()
    {
        foreach (Button x in buttonControl.GetComponentsInChildren<Button>())
        {
            x.enabled = false;
        }
        //
        foreach (Image x in buttonControl.GetComponentsInChildren<Image>())
        {
            x.color = new Color(x.color.r, x.color.g, 1, 0.7f);
        }
        //
        Invoke("UnHideButtonControl", 3f);
    }
    /// <summary>
    /// Reverses HideButtonControl by re-enabling the buttons and restoring full alpha, but leaves
    /// the blue channel at 1.
    /// </summary>
    void UnHideButtonControl()
    {
        foreach (Button x in buttonControl.GetComponentsInChildren<Button>())
        {
            x.enabled = true;
        }
        //
        foreach (Image x in buttonControl.GetComponentsInChildren<Image>())
        {
            x.color = new Color(x.color.r, x.color.g, 1, 1);
        }
    }
}
