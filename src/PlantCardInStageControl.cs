/*
 * Drives one in-level plant card bound to slot STT of GlobalControl.ListSlotIsChosing. A radial
 * fill panel serves as two timers. It counts the cooldown, whose length comes from
 * ListPlantCooldown for that slot's plant. It also shows planting progress, draining over the
 * player's timeDig. Clicking a ready card enters picking mode and clicking it again cancels. When
 * the planting fill empties, the ChosenPot receives the plant, the player is released and the
 * cooldown restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlantCardInStageControl : MonoBehaviour
{
    private GameObject canvas;
    private GameObject global;
    private GameObject player;
    public Sprite cancelPickIcon;
    public GameObject panel;
    public bool isChosing;
    public bool isCooldowning;
    public int STT;
    private float timeCooldown;
    private GameObject chosenPot;
    // Start is called before the first frame update
    void Start()
    {      
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        global = GameObject.FindGameObjectWithTag("Global");
        player = GameObject.FindGameObjectWithTag("Player");

        // Every card starts the level cooling down, with its button disabled.
        isCooldowning = true;
        panel.GetComponent<Image>().fillAmount = 1;
        panel.SetActive(true);
        // The slot's plant id indexes the cooldown list.
        timeCooldown = global.GetComponent<GlobalControl>().ListPlantCooldown[global.GetComponent<GlobalControl>().ListSlotIsChosing[STT]];
        gameObject.GetComponent<Button>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isChosing == true && player.GetComponent<MainCharControl>().isPlanting == true)
        {
            panel.SetActive(true);
            // Drains by deltaTime divided by timeDig; for example, timeDig 2 empties the fill in 2
            // seconds. Image.fillAmount is clamped to 0..1, so the exact zero test is reached.
            panel.GetComponent<Image>().fillAmount -= (float)1 / player.GetComponent<MainCharControl>().timeDig * Time.deltaTime;
            if(panel.GetComponent<Image>().fillAmount == 0)
            {
                canvas.GetComponent<CanvasControl>().UnhidePlantButton();
                canvas.GetComponent<CanvasControl>().UnhideFruitButton();
                gameObject.GetComponent<Button>().enabled = false;
                chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
                // Plants the id stored in STTIsPicking when this card was picked.
                chosenPot.GetComponent<PotsControl>().CreatePlant(canvas.GetComponent<CanvasControl>().STTIsPicking);
                chosenPot.GetComponent<PotsControl>().planted = true;
                player.GetComponent<MainCharControl>().CancelDig();
                player.GetComponent<MainCharControl>().pickingPlant = false;
                gameObject.GetComponentInChildren<Text>().enabled = true;
                gameObject.GetComponent<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[global.GetComponent<GlobalControl>().ListSlotIsChosing[STT]];
                player.GetComponent<MainCharControl>().finishChoosePot = false;
                panel.GetComponent<Image>().fillAmount = 1f;
                // Flipping fillClockwise makes the cooldown drain the opposite way to the planting
                // progress.
                panel.GetComponent<Image>().fillClockwise = false;
                isCooldowning = true;
                isChosing = false;
                player.GetComponent<MainCharControl>().isPlanting = false;
            }
        }
        else if (isCooldowning == true)
        {
            panel.GetComponent<Image>().fillAmount -= (float)1 / timeCooldown * Time.deltaTime;
            if (panel.GetComponent<Image>().fillAmount == 0)
            {
                // The button is re-enabled only if the player is idle; otherwise it stays disabled
                // after the cooldown ends.
                if (!player.GetComponent<MainCharControl>().isWatering && !player.GetComponent<MainCharControl>().isDigging && !player.GetComponent<MainCharControl>().goingToPot)
                {
                    gameObject.GetComponent<Button>().enabled = true;
                }
                panel.GetComponent<Image>().fillClockwise = true;
                panel.GetComponent<Image>().fillAmount = 1;
                panel.SetActive(false);
                isCooldowning = false;
            }
        }

        

    }

    public void PickPlantInStage()
    {
        // Clicks are refused, with listAudioControl[2], during cooldown, a door fade or while the
        // pot group is choosing.
        if(isCooldowning ==false && player.GetComponent<MainCharControl>().movingDoor ==false && canvas.GetComponent<CanvasControl>().groupPot.GetComponent<PotGroupControl>().potIsChosing == false)
        {
            // pickingPlant lives on the player, so only one card can be in picking mode at a time.
            if (isChosing == false && player.GetComponent<MainCharControl>().pickingPlant == false)
            {
                canvas.GetComponent<CanvasControl>().STTIsPicking = global.GetComponent<GlobalControl>().ListSlotIsChosing[STT];
                canvas.GetComponent<CanvasControl>().groupPot.GetComponent<PotGroupControl>().ControlColorGroup(true);
                canvas.GetComponent<CanvasControl>().HidePlantButton();
                gameObject.GetComponent<Image>().sprite = cancelPickIcon;
                gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
                gameObject.GetComponent<Button>().enabled = true;
                gameObject.GetComponentInChildren<Text>().enabled = false;
                player.GetComponent<MainCharControl>().pickingPlant = true;
                isChosing = true;
                canvas.GetComponent<CanvasControl>().HideFruitButton();
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[0], 1f);
            }
            else if (isChosing == true)
            {
                gameObject.GetComponent<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[global.GetComponent<GlobalControl>().ListSlotIsChosing[STT]];
                gameObject.GetComponentInChildren<Text>().enabled = true;
                canvas.GetComponent<CanvasControl>().groupPot.GetComponent<PotGroupControl>().ControlColorGroup(false);
                canvas.GetComponent<CanvasControl>().UnhidePlantButton();
                canvas.GetComponent<CanvasControl>().UnhideFruitButton();
                player.GetComponent<MainCharControl>().pickingPlant = false;
                player.GetComponent<MainCharControl>().finishChoosePot = false;
                isChosing = false;
                panel.SetActive(false);
                panel.GetComponent<Image>().fillAmount = 1f;
                // A walk toward the pot is cut short with CancelMove.
                if (player.GetComponent<MainCharControl>().goingToPot)
                {
                    player.GetComponent<MainCharControl>().CancelMove();
                    player.GetComponent<MainCharControl>().goingToPot = false;
                }
                // Planting already under way is stopped, so the plant is never created.
                if (player.GetComponent<MainCharControl>().isPlanting == true)
                {
                    player.GetComponent<MainCharControl>().CancelDig();
                    player.GetComponent<MainCharControl>().isPlanting = false;
                }
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[1], 1f);
            }
        }
        else
        {
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[2], 1f);
        }
        


    }
}
