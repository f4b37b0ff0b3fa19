/*
 * Advances the tutorial when clicked. ClickTutorial bumps GlobalControl.IDTutorial, hides the
 * Bin-tagged tutorial panel, reopens the current screen's panel and reparents the button. Half a
 * second later ContinuosTutorial asks that screen to load the next step. The screen is identified
 * by which component the Canvas-tagged object carries, checked in the same order in both methods,
 * with CanvasPlantTrainingControl as the fallback.
 */
using UnityEngine;

public class ButtonTutorialControl: MonoBehaviour
{
	private GameObject global, canvasTutorial, canvas;

	public GameObject parent;

	// Use this for initialization
	void Start () {
		global = GameObject.FindGameObjectWithTag ("Global");
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
	}

	public void ClickTutorial () {

		// enabled turns false after each step, so repeat clicks are ignored until something
		// re-enables it; a click while the next step is still waiting is ignored too.
		if (enabled == true && !IsInvoking ("ContinuosTutorial")) 
		{
			global.GetComponent<GlobalControl> ().IDTutorial++;
			// The panel is looked up by tag on each click because FindGameObjectWithTag only finds
			// active objects, and the panel is deactivated right after.
			canvasTutorial = GameObject.FindGameObjectWithTag ("Bin");
			canvasTutorial.SetActive (false);
			Invoke ("ContinuosTutorial", 0.5f);
			if (canvas.GetComponent<ChoosePlantControl>() != null) 
			{
				canvas.GetComponent<ChoosePlantControl>().panel.SetActive(true);
			}
			else if (canvas.GetComponent<CanvasControl>() != null) 
			{
				canvas.GetComponent<CanvasControl>().mainPanel.SetActive(true);
				transform.SetParent(canvas.transform.FindChild("MyPlant").transform);
			}
			else if (canvas.GetComponent<CanvasInfoPlantControl>() != null) 
			{
				canvas.GetComponent<CanvasInfoPlantControl>().mainPanel.SetActive(true);
				transform.SetParent(parent.transform);
			}
			else 
			{
				canvas.GetComponent<CanvasPlantTrainingControl>().panel.SetActive(true);
				transform.SetParent(canvas.transform.FindChild("PlantBoard").transform);
			}
		}


	}

	/// <summary>
	/// Checks components in the same order as ClickTutorial, so the tutorial loaded here belongs to
	/// the screen whose panel was opened there.
	/// </summary>
	void ContinuosTutorial()
	{
		if (canvas.GetComponent<ChoosePlantControl> () != null) {
			canvas.GetComponent<ChoosePlantControl> ().LoadTutorial ();
		} else if (canvas.GetComponent<CanvasControl>() != null)
        {
			canvas.GetComponent<CanvasControl> ().LoadTutorial ();
		} else if (canvas.GetComponent<CanvasInfoPlantControl>() != null)
        {
			canvas.GetComponent<CanvasInfoPlantControl> ().LoadTutorial ();
		}else
        {
			canvas.GetComponent<CanvasPlantTrainingControl> ().LoadTutorial ();
		}

        enabled = false;
	}
}
