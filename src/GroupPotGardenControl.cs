using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garden's 33 pots (on the object tagged GroupPot) and the plant prefabs by id. It shows how
/// long the chosen pot must wait for water and takes away a watered plant's water icon.
/// </summary>
public class GroupPotGardenControl : MonoBehaviour {
	public GameObject[] listPosPot = new GameObject[33];
	public GameObject[] listPlants = new GameObject[48];

	private GameObject global;
	private GameObject canvas;

	void Start () {
		global = GameObject.FindGameObjectWithTag ("Global");
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
	}

	/// <summary>
	/// The water button's label shows the minutes the chosen pot's plant must still wait.
	/// </summary>
	public void UpdateDateWater () {
		GameObject chosenPot = GameObject.FindGameObjectWithTag ("ChosenPot");
		int wait = global.GetComponent<GlobalControl> ().ListDateWaterGarden [chosenPot.GetComponent<PotGardenControl> ().IDPot] - (int)global.GetComponent<GlobalControl> ().timeRemaining;
		bool waiting = chosenPot.GetComponent<PotGardenControl> ().plantChild != null && wait > 0;
		// a wait of 90 s shows "2 min"
		canvas.GetComponent<CanvasGardenControl> ().buttonWater.GetComponentInChildren<Text> ().text = waiting ? (wait + 59) / 60 + " min" : "";
	}

	/// <summary>
	/// The chosen pot's plant is watered: its water icon goes, and the button shows the new wait
	/// once CanvasGardenControl has set the next date.
	/// </summary>
	public void Water () {
		GameObject plant = GameObject.FindGameObjectWithTag ("ChosenPot").GetComponent<PotGardenControl> ().plantChild;
		foreach (Transform child in plant.transform) {
			if (child.name == canvas.GetComponent<CanvasGardenControl> ().waterIcon.name + "(Clone)") {
				Destroy (child.gameObject);
			}
		}
		Invoke ("UpdateDateWater", 0.1f);
	}
}
