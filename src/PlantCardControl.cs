/*
 * Handles clicks on plant cards in the plant-selection screen. A usable card (ListPlantStatus 0,
 * not sleeping) toggles between its starting slot and the first free unlocked chosen slot. It
 * records its STT in GlobalControl.ListSlotIsChosing, where 48 marks an empty slot, and keeps
 * ChoosePlantControl's flags and slotPicked count in step. Any other card takes the ChosenPot tag
 * instead and opens the item board at its own position.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlantCardControl : MonoBehaviour
{
    private GameObject canvas;
    private GameObject global;
    public Image status;
    public Text text;
    public int STT;
    public bool isSleeping;
    public GameObject iconStatus;
    public GameObject newIcon;
    // Start is called before the first frame update
    void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        global = GameObject.FindGameObjectWithTag("Global");
    }


    public void PickPlant()
    {
        if (global.GetComponent<GlobalControl>().ListPlantStatus[STT] == 0 && !isSleeping)
        {
            if (canvas.GetComponent<ChoosePlantControl>().ListBoolPlantChosen[STT] == false)
            {
                // Takes the first empty slot below slotUnlock. Example: slotUnlock 3 with slots 0
                // and 1 filled gives slot 2.
                for (int i = 0; i < 8; i++)
                {
                    // With no free slot, the card neither moves nor is marked chosen.
                    if (global.GetComponent<GlobalControl>().ListSlotIsChosing[i] == 48 && i < global.GetComponent<GlobalControl>().slotUnlock)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, canvas.GetComponent<ChoosePlantControl>().ListSlotChosen[i].transform.position, 10000f);
                        global.GetComponent<GlobalControl>().ListSlotIsChosing[i] = STT;
                        canvas.GetComponent<ChoosePlantControl>().ListBoolPlantChosen[STT] = true;
                        transform.SetParent(canvas.GetComponent<ChoosePlantControl>().plantBoard.transform);
                        break;
                    }
                }
                // slotPicked rises only while below slotUnlock; at the limit, the refusal sound
                // listAudio[2] plays instead.
                if (canvas.GetComponent<ChoosePlantControl>().slotPicked < global.GetComponent<GlobalControl>().slotUnlock) {
                    canvas.GetComponent<ChoosePlantControl>().slotPicked++;
                    canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<ChoosePlantControl>().listAudio[0], 1f);
                }
                else
                {
                    canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<ChoosePlantControl>().listAudio[2], 1f);
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, canvas.GetComponent<ChoosePlantControl>().ListSlotStart[STT].transform.position, 10000f);
                canvas.GetComponent<ChoosePlantControl>().ListBoolPlantChosen[STT] = false;
                transform.SetParent(canvas.GetComponent<ChoosePlantControl>().ListSlotStart[STT].transform);
                // Clears every slot that holds this STT, not just the first.
                for (int i = 0; i < 8; i++)
                {
                    if (global.GetComponent<GlobalControl>().ListSlotIsChosing[i] == STT)
                    {
                        global.GetComponent<GlobalControl>().ListSlotIsChosing[i] = 48;
                    }
                }
                canvas.GetComponent<ChoosePlantControl>().slotPicked--;
                canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<ChoosePlantControl>().listAudio[1], 1f);
            }
        }
        else
        {
            GameObject chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");
            if (chosenPot != null)
            {
                // The previous holder loses the tag, so at most one object found by the tag lookup
                // is the chosen one.
                chosenPot.tag = "Untagged";
            }
            tag = "ChosenPot";
            // GetComponentInParent includes this object itself, so the board is moved to this
            // card's own position.
            canvas.GetComponent<ChoosePlantControl>().itemBoard.transform.position = new Vector3(gameObject.GetComponentInParent<Transform>().transform.position.x, gameObject.GetComponentInParent<Transform>().transform.position.y, gameObject.GetComponentInParent<Transform>().transform.position.z);
            
            canvas.GetComponent<ChoosePlantControl>().itemBoard.SetActive(true);
            canvas.GetComponent<ChoosePlantControl>().panel.SetActive(true);
            canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<ChoosePlantControl>().listAudio[3], 1f);
        }

    }
}
