/*
 * Handles picking a pot on the garden screen. ChoosePot(i) clears the previous choice by
 * destroying the Arrow-tagged marker and retagging the old ChosenPot as Pot. It then places a new
 * arrow 60 units above listPots[i], tags the matching listPosPot entry of GroupPotGardenControl as
 * ChosenPot, shows the control buttons, refreshes water data, and plays a sound.
 */
using UnityEngine;

public class ButtonPotInGardenControl: MonoBehaviour
{
    private GameObject chosenPot, groupPot;

    public GameObject arrowIcon;

    private GameObject canvas;

    public GameObject[] listPots = new GameObject[33]; 

    // Use this for initialization
    void Start ()
    {
        groupPot = GameObject.FindGameObjectWithTag("GroupPot");
        canvas = GameObject.FindGameObjectWithTag("Canvas");
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    /// <summary>
    /// i must be a valid index into both listPots and listPosPot, and both must refer to the same
    /// pot at each index.
    /// </summary>
    public void ChoosePot (int i)
    {
        GameObject arrow = GameObject.FindGameObjectWithTag("Arrow");
        Destroy(arrow);

        chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");

        // On the first choice nothing is tagged ChosenPot yet, so the retag is skipped.
        if(chosenPot != null)
        {
            chosenPot.tag = "Pot";
        }
        
        GameObject arrowIconObject = Instantiate(arrowIcon, new Vector2(listPots[i].transform.position.x, listPots[i].transform.position.y + 60), Quaternion.identity) as GameObject;
        arrowIconObject.transform.SetParent(listPots[i].transform);

        // The old pot was retagged above, so only the newly chosen pot carries ChosenPot; choosing
        // the same pot again simply tags it back.
        groupPot.GetComponent<GroupPotGardenControl>().listPosPot[i].tag = "ChosenPot";

        gameObject.GetComponentInParent<CanvasGardenControl>().buttonControl.SetActive(true);

        groupPot.GetComponent<GroupPotGardenControl>().UpdateDateWater();

		canvas.GetComponent<AudioSource>().PlayOneShot (canvas.GetComponent<CanvasGardenControl>().listAudio[3], 1f);

    }
}
