using UnityEngine;
using System.Linq;

/// <summary>
/// The player's progress, on the object tagged Global beside ReadJson and WriteJson. It lives
/// across scene loads; the lists are arrays because WriteJson hands them to Data as they are.
/// </summary>
public class GlobalControl : MonoBehaviour {
	// plants: 48 kinds. Stars start at 1, status > 0 is tired for that many stages won
	public int[] ListStarOfPlant = new int[48];
	public bool[] ListPlantUnlock = new bool[48];
	public int[] ListPlantStatus = new int[48];
	public int[] ListHighScoreTrainingStage = new int[48];
	public int[] ListBonusReceived = new int[48];
	public int[] ListPlantCooldown = Enumerable.Repeat (10, 48).ToArray (); // seconds; the scene's table replaces it
	public Sprite[] ListSpritePlant = new Sprite[49]; // 48: the lock card
	// garden: 33 pots, 48 = empty pot
	public int[] ListPlantsInGarden = new int[33];
	public int[] ListStarPlantGarden = new int[33];
	public int[] ListTimeWaterGarden = new int[33];
	public int[] ListDateWaterGarden = new int[33];
	// the plant waiting in the garden's holding slot, 48 = none
	public int plantInChosenSlot = 48;
	public int starChosenPlant = 1;
	public int timeWaterChosenSlot;
	public int dateWaterChosenSlot;
	// outfits and the 8 card slots of a battle, 48 = empty slot
	public bool[] ListOutfitEquiped = new bool[8];
	public int[] ListSlotIsChosing = new int[8];
	// items
	public int award;
	public int fertilizer;
	public int growUpDrug;
	public int medicine;
	public int cafe;
	public int rock;
	public int bomb;
	public int waterBottle;
	public int nutrition;
	public int gold;
	// progress
	public bool introSlotUnlock;
	public int zombieUnlock;
	public int slotUnlock = 3;
	public int mainStage = 1;
	public int IDNewPlant = 48;
	public int IDTutorial;
	public int IDPlantTraining = 48;
	public int IDTrainingStage;
	// system: timeRemaining is the time played in seconds, the garden's clock
	public float timeRemaining;
	public float waterInGarden = 600;
	public bool musicOn = true;
	public bool isWatering;

	void Awake () {
		// Main builds a Global object each time it loads; only the first one stays.
		if (GameObject.FindGameObjectWithTag ("Global") != gameObject) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		for (int i = 0; i < 48; i++) {
			ListStarOfPlant[i] = 1;
		}
		// the first tutorial steps pick these three
		ListPlantUnlock[0] = ListPlantUnlock[1] = ListPlantUnlock[2] = true;
		for (int i = 0; i < 33; i++) {
			ListPlantsInGarden[i] = 48;
			ListStarPlantGarden[i] = 1;
		}
		for (int i = 0; i < 8; i++) {
			ListSlotIsChosing[i] = 48;
		}
		GetComponent<ReadJson> ().LoadData ();
	}

	void Update () {
		timeRemaining += Time.deltaTime;
		if (isWatering) {
			// 40 a second: one watering lasts 1.5 s and needs more than 60
			waterInGarden = Mathf.Max (0, waterInGarden - Time.deltaTime * 40);
		} else if (waterInGarden < 600) {
			// 1 a second
			waterInGarden = Mathf.Min (600, waterInGarden + Time.deltaTime);
		}
	}
}
