/*
 * Runs one stage's on-screen HUD and flow from start to finish: the start panel, the plant-card
 * and fruit-card bars, the water meter, the tutorial steps, the pause and quit menus, and the win
 * and lose sequences. Start reads the saved progress from the object tagged "Global" (its
 * GlobalControl and WriteJson components) and builds the card bars from it. Update then drives the
 * water meter and the player's timed water and dig actions. The GlobalControl fields double as the
 * shared state: the tutorial step IDTutorial, mainStage, the chosen slots and the plant statuses
 * are read and written across the methods. WinStage updates them before DelayNextStage or
 * DelayQuit saves and loads the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanvasControl : MonoBehaviour {

	public Vector2 hotSpot = Vector2.zero;
	public Texture2D textPlant;

	public int STTIsPicking;

	/// <summary>
	/// One plant card per chosen slot, paired by index with listTextPlantCooldown; Start and the
	/// Hide/Unhide methods walk exactly 8 of them.
	/// </summary>
	public List<GameObject> listButtonPlantBoard = new List<GameObject>();
	public List<Text> listTextPlantCooldown = new List<Text>();
	public int layerZombie;

	public List<GameObject> listButtonFruitBoard = new List<GameObject>();
	public List<Text> listTextFruitCount = new List<Text>();
	/// <summary>
	/// Held count per fruit type, indexed by the fruit id that FruitCardControl.IDCard stores;
	/// UpdateViewFruit walks 13 entries, and Start overwrites indices 9 to 12 from the saved rock,
	/// bomb, waterBottle and nutrition counts.
	/// </summary>
	public List<int> listFruitCount = new List<int>();
	public List<Sprite> listSpriteFruit = new List<Sprite>();
	/// <summary>
	/// True while the fruit button at the same index shows a fruit; UpdateViewFruit clears all five
	/// and refills them in order, and AddFruits reads them to find the button for a fruit.
	/// </summary>
	public List<bool> listBoolButtonOn = new List<bool>();
	public List<GameObject> listFruitBullet = new List<GameObject>();

	private GameObject player;
	private GameObject Global;
	public GameObject groupPot;
	private GameObject mainCamera;
	public GameObject mainPanel;
	/// <summary>
	/// Looked up again every non-winning frame by the "ChosenPot" tag, so it follows whichever pot
	/// currently holds that tag.
	/// </summary>
	private GameObject chosenPot;

	public GameObject onePlus;
	public GameObject fireworks;
	public GameObject award;
	public GameObject flare;

	public Text nameZombie;
	public Text introZombie;

	public GameObject winBoard;
	public GameObject menuBoard;
	public GameObject quitBoard;
	public Text textQuitBoard;
	public Text musicText;
	/// <summary>
	/// Set by OpenQuitBoard and read later by DelayQuit: 0 means restart the stage, any other value
	/// means go back to plant selection.
	/// </summary>
	public int sceneWantLoad;

	public Image waterBar;
	/// <summary>
	/// Water regained per second while the player is not watering; AddItemPlayer sets it to 1 when
	/// outfit slot 2 is not equipped.
	/// </summary>
	public float speedWaterRestore;
	/// <summary>
	/// Current water, drained at 4 per second while watering and shown as curWater / maxWater on
	/// waterBar; AddWater refills it to maxWater.
	/// </summary>
	public float curWater;

	/// <summary>
	/// Copied from GlobalControl.mainStage in Start and never updated, so it keeps the stage being
	/// played even after WinStage increments mainStage.
	/// </summary>
	public int stage;

	public bool hidingFruitButton;
	/// <summary>
	/// Once WinStage sets this, Update stops all water and dig handling and only pans and zooms the
	/// camera.
	/// </summary>
	public bool isWinning;
	public bool isIntroducingZombie;

	/// <summary>
	/// Indexed by stage - 1 to give the index of the plant awarded for that stage, used both for
	/// the trophy prefab and for ListPlantUnlock; needs an entry for each stage below 38.
	/// </summary>
	public List<int> listAward = new List<int>();
	public GameObject boxAward;

	/// <summary>
	/// Set in Start when outfit slot 7 is equipped and cleared by AddItemPlayer when it is not.
	/// </summary>
	public bool lucky;
	public float maxWater;
	public GameObject iconWater;
	public GameObject iconBucket;

	public GameObject TapWater;

	/// <summary>
	/// Given a value here only when outfit slot 5 (the gloves) is not equipped, in which case it is
	/// 1.5.
	/// </summary>
	public float timeDelayPlayerAttack;

	public GameObject addWater;

	public GameObject addShockWave;

	public GameObject panelStart;

	private AudioSource au;
	public AudioClip soundTrack;
	/// <summary>
	/// Indices used in this class: 0 and 1 on menu button presses, 7 when watering finishes, 8 with
	/// the win board, 11 on losing, and 13 as the win music clip.
	/// </summary>
	public AudioClip[] listAudioControl = new AudioClip[14];
	public AudioClip[] listAudioZombie = new AudioClip[13];

	/// <summary>
	/// Pointer targets for the tutorial, indexed by LoadTutorial and ButtonChoosePot; the index a
	/// step uses does not always equal the ButtonChoosePot argument (for example, argument 2 hides
	/// target 3).
	/// </summary>
	public GameObject[] listTargetTutorial = new GameObject[10];
	public GameObject tutorial;
	public Text textTutorial;
	public GameObject tutorialBoard;
	public Text textIntroTutorial;
	private GameObject chosenButton;
	public GameObject guide;
	public GameObject iconZombieAppear;
	public GameObject portal;
	public Transform posLose;

	// Use this for initialization
	void Start () {
		// The start panel stays up for 2 seconds; ClosePanel then enables audio, picks the
		// tutorial step and destroys the panel.
		panelStart.SetActive (true);
		Invoke ("ClosePanel", 2f);

		au = GetComponent<AudioSource> ();

		player = GameObject.FindGameObjectWithTag("Player");
		Global = GameObject.FindGameObjectWithTag("Global");
		groupPot = GameObject.FindGameObjectWithTag ("GroupPot");
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		portal = GameObject.FindGameObjectWithTag ("Portal");

		// Chooses the trophy shown on winning: stages 1 to 37 give a plant prefab from
		// PotGroupControl.ListPlant at listAward[stage - 1], stage 38 gives awardEndGame, stage 39
		// gives drugEndGame, and 40 or higher gives medalEndGame.
		stage = Global.GetComponent<GlobalControl> ().mainStage;
		//Load Award for player win
		if (stage < 38) {
			award = groupPot.GetComponent<PotGroupControl> ().ListPlant [listAward [stage - 1]];
		} else if (stage < 39) {
			award = awardEndGame;
		} else if (stage < 40) {
			award = drugEndGame;
		} else {
			award = medalEndGame;
		}

		// musicText shows the action the button will perform next, so it reads "MUSIC OFF" while
		// music plays.
		if (Global.GetComponent<GlobalControl> ().musicOn) {
			au.clip = soundTrack;
			musicText.text = "MUSIC OFF";
		} else {
			au.clip = null;
			musicText.text = "MUSIC ON";
		}
			
		// Loads the four saved item counts into fruit slots 9 to 12 before the first
		// UpdateViewFruit builds the fruit bar.
		listFruitCount [9] = Global.GetComponent<GlobalControl> ().rock;
		listFruitCount [10] = Global.GetComponent<GlobalControl> ().bomb;
		listFruitCount [11] = Global.GetComponent<GlobalControl> ().waterBottle;
		listFruitCount [12] = Global.GetComponent<GlobalControl> ().nutrition;
		UpdateViewFruit ();

		//Get the plant status form user
		for (int q = 0; q < 8; q++) {
			// Only slots whose value is not 48 get an active card; the card's sprite and cooldown
			// text are both looked up by the plant id stored in that slot, e.g. a slot holding 3
			// shows ListSpritePlant[3] and ListPlantCooldown[3].
			if (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q] != 48) {
				listButtonPlantBoard [q].SetActive (true);
				listButtonPlantBoard [q].GetComponent<Image> ().sprite = Global.GetComponent<GlobalControl> ().ListSpritePlant [Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q]];
				listButtonPlantBoard [q].GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				listTextPlantCooldown [q].enabled = true;
				listTextPlantCooldown [q].text = "" + Global.GetComponent<GlobalControl> ().ListPlantCooldown [Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q]];
				listButtonPlantBoard [q].GetComponent<Button> ().enabled = true;
			}
		}

		if (Global.GetComponent<GlobalControl> ().ListOutfitEquiped [7]) {
			lucky = true;
		}
		// Must run after player is found above, because it writes default stats onto the player's
		// MainCharControl for every outfit slot that is not equipped.
		AddItemPlayer ();
	}

	// Update is called once per frame
	void Update () {
		if (isWinning) {
			// The camera rises at 1/1.5 units per second until it reaches y = -14.5, while the
			// orthographic size grows at the same rate until 3.8, so the view eases out onto the
			// trophy.
			if (mainCamera.GetComponent<Transform> ().position.y < - 14.5) {
				mainCamera.GetComponent<Transform> ().transform.Translate (Vector2.up * Time.deltaTime / 1.5f);
			}

			if (mainCamera.GetComponent<Camera> ().orthographicSize < 3.8f) {
				mainCamera.GetComponent<Camera> ().orthographicSize += Time.deltaTime / 1.5f;
			}
		} else {
			chosenPot = GameObject.FindGameObjectWithTag("ChosenPot");

			// The bar is refreshed every frame from curWater, so AddWater and the drain and refill
			// below need no separate UI call.
			waterBar.fillAmount = curWater / maxWater;
			//This manage the state of player if he's watering
			if (player.GetComponent<MainCharControl> ().isWatering) {
				// Watering counts timeCurAction down and drains 4 water per second; fruit buttons
				// stay disabled for the whole action.
				player.GetComponent<MainCharControl> ().timeCurAction -= Time.deltaTime;
				curWater -= Time.deltaTime * 4f;
				HideFruitButton ();
				// Finishing needs both the timer below zero and a planted pot; it then upgrades
				// the pot's star, re-enables both card bars, clears the pick state and plays clip
				// 7.
				if (player.GetComponent<MainCharControl> ().timeCurAction < 0 && chosenPot.GetComponent<PotsControl> ().planted) {
					UnhidePlantButton ();
					UnhideFruitButton ();
					chosenPot.GetComponent<PotsControl> ().UpgradeStar ();
					chosenPot.GetComponent<PotsControl> ().IconCancel.SetActive (false);
					player.GetComponent<MainCharControl> ().pickingWater = false;	
					player.GetComponent<MainCharControl> ().CancelWater ();
					au.PlayOneShot (listAudioControl [7], 0.5f);
				}
				//This manage the water agent
			} else {
				// Refill happens only on frames with no watering, and the last step can carry
				// curWater slightly past maxWater because the check comes before the addition.
				if (curWater < maxWater) {
					curWater += Time.deltaTime * speedWaterRestore;
				}
			}
			//This manage the state of player if he's digging
			if (player.GetComponent<MainCharControl> ().isDigging) {
				// Digging shares timeCurAction with watering; when it runs out on a planted pot,
				// the plant under the chosen pot is destroyed and the dig state is cleared.
				player.GetComponent<MainCharControl> ().timeCurAction -= Time.deltaTime;
				HideFruitButton ();
				if (player.GetComponent<MainCharControl> ().timeCurAction < 0 && chosenPot.GetComponent<PotsControl> ().planted) {
					UnhidePlantButton ();
					UnhideFruitButton ();
					chosenPot.GetComponentInChildren<PlantsControl> ().DestroyPlant ();
					chosenPot.GetComponent<PotsControl> ().IconCancel.SetActive (false);
					player.GetComponent<MainCharControl> ().pickingShovel = false;	
					player.GetComponent<MainCharControl> ().CancelDig ();
				}
			}
		}
	}
	/// <summary>
	/// End-game trophies used by Start for stages 38, 39 and 40 or higher instead of a plant
	/// prefab.
	/// </summary>
	public GameObject medalEndGame;
	public GameObject drugEndGame;
	public GameObject awardEndGame;
	public Text textStage;
	public Transform posCreateTutorialOnTree;

	//this method work when stage start
	void ClosePanel() {
		// Enables the AudioSource only here, once the 2-second start panel has passed.
		au.enabled = true;
		// Picks the tutorial entry point from the saved IDTutorial and mainStage, so a step
		// already passed is not replayed. For example, on stage 2 with IDTutorial 20, it jumps to
		// step 33 and LoadTutorial runs 0.3 s later; on stage 2 with IDTutorial 37 or more, no
		// branch matches.
		if (Global.GetComponent<GlobalControl> ().IDTutorial < 51) {
			// Stage 1 shows the intro board instead of invoking LoadTutorial directly;
			// QuitIntroTutorialBoard starts step 5 when the player closes it. Camera dragging and
			// zombie spawning stay off until later steps turn them back on.
			if (Global.GetComponent<GlobalControl> ().IDTutorial < 17 && Global.GetComponent<GlobalControl> ().mainStage == 1) {
				Global.GetComponent<GlobalControl> ().IDTutorial = 5;
				tutorialBoard.SetActive (true);
				mainPanel.SetActive (true);
				textIntroTutorial.text = "Let's learn the basic control\nMove - Plant - Water - Throw";
				mainCamera.GetComponent<DragCameraControl> ().enabled = false;
				portal.GetComponent<CreateZombie> ().enabled = false;
			} else if (Global.GetComponent<GlobalControl> ().IDTutorial < 37 && Global.GetComponent<GlobalControl> ().mainStage == 2) {
				Global.GetComponent<GlobalControl> ().IDTutorial = 33;
				Invoke ("LoadTutorial", 0.3f);
				mainCamera.GetComponent<DragCameraControl> ().enabled = false;
			} else if (Global.GetComponent<GlobalControl> ().IDTutorial < 41 && Global.GetComponent<GlobalControl> ().mainStage == 4) {
				Global.GetComponent<GlobalControl> ().IDTutorial = 38;
				Invoke ("LoadTutorial", 0.5f);
				mainCamera.GetComponent<DragCameraControl> ().enabled = false;
				portal.GetComponent<CreateZombie> ().enabled = false;
			} else if (Global.GetComponent<GlobalControl> ().IDTutorial < 46 && Global.GetComponent<GlobalControl> ().mainStage == 7) {
				Global.GetComponent<GlobalControl> ().IDTutorial = 42;
				Invoke ("LoadTutorial", 0.3f);
				mainCamera.GetComponent<DragCameraControl> ().enabled = false;
			} else if ((Global.GetComponent<GlobalControl> ().IDTutorial == 46 && Global.GetComponent<GlobalControl> ().mainStage == 8) ||
			           (Global.GetComponent<GlobalControl> ().IDTutorial == 48 && Global.GetComponent<GlobalControl> ().mainStage == 9) ||
			           (Global.GetComponent<GlobalControl> ().IDTutorial == 49 && Global.GetComponent<GlobalControl> ().mainStage == 10) ||
			           (Global.GetComponent<GlobalControl> ().IDTutorial == 50 && Global.GetComponent<GlobalControl> ().mainStage == 15)) {
				// The weather hints only fire when the saved step is exactly one behind the
				// stage's hint. For example, stage 8 with IDTutorial 46 becomes 47; step 47 then
				// advances to 48 and shows the strong-wind hint 7 s later.
				Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
				Invoke ("LoadTutorial", 0.3f);
			}
				
		}
		// The panel object is destroyed rather than hidden, so ClosePanel can only run once per
		// scene.
		Destroy (panelStart);
	}

	//Quit tutorial pop up
	public void QuitIntroTutorialBoard() {
		// Closing the intro board is the step that starts LoadTutorial for stage 1, at step 5.
		tutorialBoard.SetActive (false);
		Invoke ("LoadTutorial", 0.5f);
		au.PlayOneShot (listAudioControl [0], 1f);
	}

	//Load the tutorial steps of the current stage
	public void LoadTutorial() {
		mainPanel.SetActive (false);
		// A step machine keyed by IDTutorial. Timed steps (13, 14, 16, 33-36, 38, 42-45, 47)
		// increment the ID themselves and schedule the next LoadTutorial. Pointer steps (5-12, 39,
		// 40) wait for the player to press the target, and ButtonChoosePot then increments the ID.
		// Steps 15, 17, 37, 41, 46 and 48-51 end their chain.
		switch (Global.GetComponent<GlobalControl> ().IDTutorial) {
		case 5:
			listTargetTutorial [0].SetActive (true);
			tutorial.transform.position = listTargetTutorial [0].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Choose";
			break;
		case 6:
			listTargetTutorial [1].SetActive (true);
			tutorial.transform.position = listTargetTutorial [1].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Move";
			break;
		case 7:
			// These steps move the highlighted button itself under the pointer's "Back" child and
			// enable its ButtonTutorialControl, rather than showing a separate target object.
			tutorial.transform.position = listTargetTutorial [2].transform.position;
			listTargetTutorial [2].transform.SetParent (tutorial.transform.FindChild ("Back").transform);
			tutorial.SetActive (true);
			listTargetTutorial [2].GetComponent<ButtonTutorialControl> ().enabled = true;
			textTutorial.text = "Choose";
			break;
		case 8:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "defensive plants must plant in front to attack zombie";
			Invoke ("OffGuide", 7f);
			listTargetTutorial [3].SetActive (true);
			tutorial.transform.position = listTargetTutorial [3].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Plant";
			break;
		case 9:
			tutorial.transform.position = listTargetTutorial [4].transform.position;
			listTargetTutorial [4].transform.SetParent (tutorial.transform.FindChild ("Back").transform);
			tutorial.SetActive (true);
			listTargetTutorial [4].GetComponent<ButtonTutorialControl> ().enabled = true;
			textTutorial.text = "Choose";
			break;
		case 10:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "fruit plants should plant behind because it can't shoot";
			Invoke ("OffGuide", 7f);
			listTargetTutorial [5].SetActive (true);
			tutorial.transform.position = listTargetTutorial [5].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Plant";
			break;
		case 11:
			listTargetTutorial [6].SetActive (true);
			tutorial.transform.position = listTargetTutorial [6].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Choose";
			break;
		case 12:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "watering for the plants to increase strength for them";
			Invoke ("OffGuide", 7f);
			listTargetTutorial [7].SetActive (true);
			tutorial.transform.position = listTargetTutorial [7].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Water";
			break;
		case 13:
			// Step 13 shows nothing; it only waits 5 s and moves on to step 14.
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 5f);
			break;
		case 14:
			// Step 14 is where camera dragging, turned off in ClosePanel, comes back on for stage
			// 1.
			mainCamera.GetComponent<DragCameraControl> ().enabled = true;
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Now you can moving the camera (left - right) by dragging the screen";
			Invoke ("OffGuide", 7f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 7f);
			break;
		case 15:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "You need plant more trees and watering for them to kill zombie";
			Invoke ("OffGuide", 7f);
			break;
		case 16:
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 9f);
			break;
		case 17:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Kill all zombies to complete stage and unlock new plant";
			Invoke ("OffGuide", 7f);
			break;
		case 33:
			mainPanel.SetActive (true);
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Begin Stage 1 - 2, zombies can appear from on big tree,\nbe careful!";
			Invoke ("OffGuide", 7f);
			// The scripted camera pan goes to x 1.5 to show the tree, step 34 points there, and
			// step 35 pans back to -6.3 before play resumes at step 37.
			mainCamera.GetComponent<CameraMoveControl> ().enabled = true;
			mainCamera.GetComponent<CameraMoveControl> ().CameraMove (1.5f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 2f);
			break;
		case 34:
			tutorial.transform.position = posCreateTutorialOnTree.position;
			tutorial.SetActive (true);
			textTutorial.text = "Careful";
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 4f);
			break;
		case 35:
			mainPanel.SetActive (true);
			tutorial.SetActive (false);
			mainCamera.GetComponent<CameraMoveControl> ().CameraMove (-6.3f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 1.5f);
			break;
		case 36:
			mainPanel.SetActive (true);
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "You can plant on 1st floor to defend this floor.\nGame'll start in 3s ...";
			Invoke ("OffGuide", 7f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 3f);
			break;
		case 37:
			// Ends the stage-2 tour by handing the camera back from scripted movement to dragging;
			// steps 41 and 46 do the same for their tours.
			tutorial.SetActive (false);
			mainCamera.GetComponent<CameraMoveControl> ().enabled = false;
			mainCamera.GetComponent<DragCameraControl> ().enabled = true;
			break;
		case 38:
			mainCamera.GetComponent<CameraMoveControl> ().enabled = true;
			mainCamera.GetComponent<CameraMoveControl> ().CameraMove (1f);
			mainPanel.SetActive (true);
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Explosive Pea is plant what live on land. You have to plant it away from house";
			Invoke ("OffGuide", 7f);
			Invoke ("LoadTutorial", 2f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			break;
		case 39:
			// Reuses target 2 for stage 4, and the same reparenting as step 7, so that button is
			// pressed through ButtonChoosePot(2) or its own ButtonTutorialControl.
			tutorial.transform.position = listTargetTutorial [2].transform.position;
			listTargetTutorial [2].transform.SetParent (tutorial.transform.FindChild ("Back").transform);
			tutorial.SetActive (true);
			listTargetTutorial [2].GetComponent<ButtonTutorialControl> ().enabled = true;
			textTutorial.text = "Choose";
			break;
		case 40:
			listTargetTutorial [9].SetActive (true);
			tutorial.transform.position = listTargetTutorial [9].transform.position;
			tutorial.SetActive (true);
			textTutorial.text = "Plant";
			break;
		case 41:
			tutorial.SetActive (false);
			mainPanel.SetActive (false);
			mainCamera.GetComponent<CameraMoveControl> ().enabled = false;
			mainCamera.GetComponent<DragCameraControl> ().enabled = true;
			break;
		case 42:
			mainPanel.SetActive (true);
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Begin Stage 3 - 1, zombies can appear from tree top,\nack ack";
			Invoke ("OffGuide", 6f);
			mainCamera.GetComponent<CameraMoveControl> ().enabled = true;
			mainCamera.GetComponent<CameraMoveControl> ().CameraMove (0f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 1.5f);
			break;
		case 43:
			tutorial.transform.position = posCreateTutorialOnTree.position;
			tutorial.SetActive (true);
			textTutorial.text = "HERE";
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 4f);
			break;
		case 44:
			mainPanel.SetActive (true);
			tutorial.SetActive (false);
			mainCamera.GetComponent<CameraMoveControl> ().CameraMove (-6.3f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 1.5f);
			break;
		case 45:
			mainPanel.SetActive (true);
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "You can plant on roof to against them.\nGame'll start in 3s ...";
			Invoke ("OffGuide", 7f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 3f);
			break;
		case 46:
			tutorial.SetActive (false);
			mainCamera.GetComponent<CameraMoveControl> ().enabled = false;
			mainCamera.GetComponent<DragCameraControl> ().enabled = true;
			break;
		case 47:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Stage 3 - 2 begin to appear the types of different weather";
			Invoke ("OffGuide", 7f);
			Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
			Invoke ("LoadTutorial", 7f);
			break;
		case 48:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "The first is strong winds.\nThey can blow away all bullets from your plant";
			Invoke ("OffGuide", 7f);
			break;
		case 49:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Lightning weather cause blind effect in short time. You can use 'Lighting Plant' to reduce sway";
			Invoke ("OffGuide", 7f);
			break;
		case 50:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "The weather of this stage is the hail. Hail can cause serious damage for your plant";
			Invoke ("OffGuide", 7f);
			break;
		case 51:
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "Foggy weather may restrict the player's vision. Use 'Lighting Plant' can repel the fog";
			Invoke ("OffGuide", 7f);
			break;
		}
	}

	//major action after button enable
	public void ButtonChoosePot(int i) {
		// Each tutorial target calls this with its own number. It acts on the scene object found
		// by that name, hides the target, and schedules the next step. The lines after the switch
		// then always restore mainPanel, hide the pointer and advance IDTutorial by one. For
		// example, at step 5 argument 0 chooses "Pot (5)", IDTutorial becomes 6, and step 6 loads
		// 0.5 s later.
		switch (i) {
		case 0:
			chosenButton = GameObject.Find ("Pot (5)");
			chosenButton.GetComponent<PotsControl> ().ChoosePot ();
			listTargetTutorial [i].SetActive (false);
			Invoke ("LoadTutorial", 0.5f);
			break;
		case 1:
			chosenButton = GameObject.Find ("Pot (5)");
			chosenButton.GetComponent<PotsControl> ().Run ();
			listTargetTutorial [i].SetActive (false);
			Invoke ("LoadTutorial", 3f);
			break;
		case 2:
			chosenButton = GameObject.Find ("Pot (6)");
			chosenButton.GetComponent<PotsControl> ().ChoosePot ();
			listTargetTutorial [3].SetActive (false);
			Invoke ("LoadTutorial", 6f);
			break;
		case 3:
			chosenButton = GameObject.Find ("Pot (2)");
			chosenButton.GetComponent<PotsControl> ().ChoosePot ();
			listTargetTutorial [5].SetActive (false);
			Invoke ("LoadTutorial", 7f);
			// Planting the second pot starts the real game: zombie spawning is enabled, the zombie
			// icon shows for 8 s, and the throw hint is scheduled 82 s later.
			Invoke ("LoadTutorialFruit", 82f);
			portal.GetComponent<CreateZombie> ().enabled = true;
			iconZombieAppear.SetActive (true);
			Invoke ("OffIconZombieAppear", 8f);
			break;
		case 4:
			chosenButton = GameObject.Find ("Pot (6)");
			chosenButton.GetComponent<PotsControl> ().ChoosePot ();
			listTargetTutorial [6].SetActive (false);
			Invoke ("LoadTutorial", 0.5f);
			break;
		case 5:
			chosenButton = GameObject.Find ("Pot (6)");
			chosenButton.GetComponent<PotsControl> ().Water ();
			listTargetTutorial [7].SetActive (false);
			Invoke ("LoadTutorial", 4f);
			break;
		case 6:
			chosenButton = GameObject.Find ("Button 1");
			chosenButton.GetComponent<FruitCardControl> ().PickFruit ();
			listTargetTutorial [8].SetActive (false);
			Invoke ("LoadTutorial", 0.3f);
			break;
		case 7:
			chosenButton = GameObject.Find ("Land3");
			chosenButton.GetComponent<PotsControl> ().ChoosePot ();
			listTargetTutorial [9].SetActive (false);
			Invoke ("LoadTutorial", 11f);
			portal.GetComponent<CreateZombie> ().enabled = true;
			guide.SetActive (true);
			guide.GetComponentInChildren<Text> ().text = "This plant have low waiting time, but only effects one times. So, you need to plant more";
			Invoke ("OffGuide", 7f);
			break;
		}
		// Runs for every argument, including ones outside 0 to 7, so any call advances the
		// tutorial step.
		mainPanel.SetActive (true);
		tutorial.SetActive (false);
		Global.GetComponent<GlobalControl> ().IDTutorial = Global.GetComponent<GlobalControl> ().IDTutorial + 1;
	}

	//this a part of method "ButtonChoosePot", invoked 82s later
	void LoadTutorialFruit() {
		// Points at target 8, the fruit button; pressing it calls ButtonChoosePot(6), which picks
		// the fruit on "Button 1".
		listTargetTutorial [8].SetActive (true);
		tutorial.transform.position = listTargetTutorial [8].transform.position;
		tutorial.SetActive (true);
		textTutorial.text = "Throw";
		guide.SetActive (true);
		guide.GetComponentInChildren<Text> ().text = "Collect fruits form fruit plants and use them to throw zombie";
		Invoke ("OffGuide", 7f);
	}
	void OffIconZombieAppear() {
		iconZombieAppear.SetActive (false);
	}

	void OffGuide() {
		guide.SetActive (false);
	}

	void OffTargetTutorial() {
		tutorial.SetActive (false);
	}

	//Reset every picking state of the player
	public void OffAllPick() {
		player.GetComponent<MainCharControl> ().pickingDef = false;
		player.GetComponent<MainCharControl> ().pickingPlant = false;
		player.GetComponent<MainCharControl> ().pickingWater = false;
		player.GetComponent<MainCharControl> ().pickingShovel = false;
		player.GetComponent<MainCharControl> ().pickingRun = false;
	}

	public void AddFruits(int i) {
		// The increment happens before the loop, but the +1 effect only spawns over a button
		// already showing this fruit; a fruit going from 0 to 1 gets its button from
		// UpdateViewFruit below with no effect.
		listFruitCount [i] = listFruitCount [i] + 1;
		for (int j = 0; j < 5; j++) {
			if (listButtonFruitBoard [j].GetComponent<FruitCardControl> ().IDCard == i && listBoolButtonOn [j]) {
				GameObject plus = Instantiate (onePlus, listButtonFruitBoard [j].transform.position, transform.rotation);
				plus.transform.SetParent (transform);
			}
		}
		UpdateViewFruit ();
	}
				
	public void UpdateViewFruit() {
		// Clearing all five buttons first means a fruit whose count dropped to 0 loses its button,
		// and the rest shift left.
		for (int s = 0; s < 5; s++) {
			listButtonFruitBoard [s].SetActive (false);
			listTextFruitCount [s].text = "";
			listBoolButtonOn [s] = false;
		}
		// Fills buttons left to right in fruit-id order, and only the first five ids with a
		// positive count get one. For example, with counts above 0 at ids 2, 9 and 11, buttons 0,
		// 1 and 2 show those ids and buttons 3 and 4 stay hidden.
		for (int i = 0; i < 13; i++) {
			if (listFruitCount [i] > 0) {
				if (listBoolButtonOn [0] == false) {
					OnFruitButton (0, i);
				} else if (listBoolButtonOn [1] == false) {
					OnFruitButton (1, i);
				} else if (listBoolButtonOn [2] == false) {
					OnFruitButton (2, i);
				} else if (listBoolButtonOn [3] == false) {
					OnFruitButton (3, i);
				} else if (listBoolButtonOn [4] == false) {
					OnFruitButton (4, i);
				}
			}
		}
	}

	//This method to reduce redundant 
	void OnFruitButton(int i, int j) {
		// The button's IDCard is set here, which is how AddFruits and FruitCardControl map a
		// button back to its fruit id.
		listButtonFruitBoard [i].SetActive (true);
		listButtonFruitBoard [i].GetComponent<Image> ().sprite = listSpriteFruit [j];
		listButtonFruitBoard [i].GetComponent<FruitCardControl> ().IDCard = j;
		listTextFruitCount [i].text = "" + listFruitCount [j];
		listBoolButtonOn [i] = true;
	}

	//Disable button before player pick fruit
	public void HideFruitButton() {
		// Disables the Button component and halves the alpha while leaving the objects active, so
		// the layout built by UpdateViewFruit is kept.
		for (int i = 0; i < 5; i++) {
			listButtonFruitBoard [i].GetComponent<Button> ().enabled = false;
			listButtonFruitBoard [i].GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
		}
	}

	//Enable button after player finish digging/pick fruit/water
	public void UnhideFruitButton() {
		for (int i = 0; i < 5; i++) {
			listButtonFruitBoard [i].GetComponent<Button> ().enabled = true;
			listButtonFruitBoard [i].GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		}
	}

	//Disable button before player find planting plant
	public void HidePlantButton() {
		// Every filled slot is faded, but the Button is toggled only on cards not cooling down, so
		// these calls leave a cooling card's enabled state to PlantCardInStageControl.
		for (int i = 0; i < 8; i++) {
			if (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [i] != 48) {
				listButtonPlantBoard [i].GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
				if (listButtonPlantBoard [i].GetComponent<PlantCardInStageControl> ().isCooldowning == false) {
					listButtonPlantBoard [i].GetComponent<Button> ().enabled = false;
				}
			}
		}
	}

	//Enable button after player finish planting
	public void UnhidePlantButton() {
		for (int i = 0; i < 8; i++) {
			if (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [i] != 48) {
				listButtonPlantBoard [i].GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				if (listButtonPlantBoard [i].GetComponent<PlantCardInStageControl> ().isCooldowning == false) {
					listButtonPlantBoard [i].GetComponent<Button> ().enabled = true;
				}
			}
		}
	}

	//Cancel pick player may be done: planting, watering or etc, so this the reason we set the variable "isChosing" then if's true, card will cancel and reset 
	public void PlayerScare() {
		// Restores every card marked isChosing to its normal look: the slot's plant sprite, the
		// cooldown panel hidden with its fill reset to 1, and the child text shown again. It then
		// clears the flag.
		for (int i = 0; i < 8; i++) {
			if (listButtonPlantBoard [i].GetComponent<PlantCardInStageControl> ().isChosing) {
				listButtonPlantBoard [i].GetComponent<Image> ().sprite = Global.GetComponent<GlobalControl> ().ListSpritePlant [Global.GetComponent<GlobalControl> ().ListSlotIsChosing [i]];
				listButtonPlantBoard [i].GetComponent<PlantCardInStageControl> ().panel.SetActive (false);
				listButtonPlantBoard [i].GetComponent<PlantCardInStageControl> ().panel.GetComponent<Image> ().fillAmount = 1;
				listButtonPlantBoard [i].GetComponentInChildren<Text> ().enabled = true;
				listButtonPlantBoard [i].GetComponent<PlantCardInStageControl> ().isChosing = false;
			}
		}
	}

	//WinStage process: rewards, unlocks and progress
	public void WinStage() {
		// The win clip replaces the soundtrack and is set not to loop.
		au.clip = listAudioControl [13];
		au.clip = listAudioControl [13];
		au.Play ();
		au.loop = false;
		if (Global.GetComponent<GlobalControl> ().mainStage < 40) {
			// Turns the stage number into "world - level" with three levels per world. For
			// example, mainStage 5 gives (4 / 3 + 1) = 2 and 5 - 1 * 3 = 2, so "2 - 2"; mainStage
			// 3 gives "1 - 3". It reads mainStage before the increment further down.
			textStage.text = "" + ((Global.GetComponent<GlobalControl> ().mainStage - 1) / 3 + 1) + " - " + (Global.GetComponent<GlobalControl> ().mainStage - ((Global.GetComponent<GlobalControl> ().mainStage - 1) / 3) * 3);
		} else {
			textStage.text = "Ending\nGame";
			textStage.fontSize = 30;
		}

		// Rotating by 270 on x turns the firework spawned at the player.
		GameObject firework = Instantiate (fireworks, player.transform.position, Quaternion.identity);
		firework.GetComponent<Transform> ().Rotate (new Vector2 (270f, 0));

		// Spawns at the camera's x and y with z = 1 and is given GameObjMoveControl; stages below
		// 38 spawn a plant prefab, so its growth, clock and animation are stopped and its sprites
		// are lifted to the "Top" sorting layer.
		GameObject trophy = Instantiate(award, new Vector3 (mainCamera.transform.position.x, mainCamera.transform.position.y, 1), transform.rotation);
		trophy.GetComponent<GameObjMoveControl> ().enabled = true;
		if (stage < 38) {
			trophy.GetComponent<PlantsControl> ().growing = false;
			trophy.GetComponent<PlantsControl> ().clock.SetActive (false);
			foreach (SpriteRenderer child in trophy.GetComponentsInChildren<SpriteRenderer> ()) {
				child.sortingLayerName = "Top";
			}
			trophy.GetComponent<Animator> ().enabled = false;
		}
		GameObject flare1 = Instantiate (flare, trophy.transform.position, Quaternion.identity);
		flare1.transform.SetParent (trophy.transform); 

		// Switches Update to the camera pan, lays a nearly transparent mainPanel over the scene,
		// and shows the win board after 2 s.
		isWinning = true;
		mainPanel.SetActive (true);
		Invoke ("OnWinBoard", 2f);
		mainCamera.GetComponent<DragCameraControl> ().enabled = false;
		mainPanel.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.05f);
		// Stages 1 to 37 add one award and unlock the plant at listAward[stage - 1], stage 38 adds
		// 10 awards, stage 39 adds 10 grow-up drugs, and stage 40 or higher adds nothing here.
		if (stage < 38) {
			Global.GetComponent<GlobalControl> ().award++;
			Global.GetComponent<GlobalControl> ().ListPlantUnlock [listAward [stage - 1]] = true;
			Global.GetComponent<GlobalControl> ().IDNewPlant = listAward [stage - 1];
		} else if (stage < 39) {
			Global.GetComponent<GlobalControl> ().award += 10;
		} else if (stage < 40) {
			Global.GetComponent<GlobalControl> ().growUpDrug += 10;
		}
		// Everything below uses the new mainStage, e.g. winning stage 4 makes it 5, which already
		// allows one shuffled plant and does not unlock a slot.
		Global.GetComponent<GlobalControl> ().mainStage++;


		// Counts every positive plant status down by one before the picks below set fresh ones to
		// 3.
		for (int e = 0; e < 48; e++) {
			if (Global.GetComponent<GlobalControl> ().ListPlantStatus [e] > 0) {
				Global.GetComponent<GlobalControl> ().ListPlantStatus [e]--;
			}
		}

		//Rand function will set the equal number of the plant thus we need this array
		int[] listCanNotShuffled = new int[4];
		//0 is a default value, it will set 1 to 4 depending on the stage
		int numPlantCanShuffled = 0;
		//don't shuffle if more than slot unlock
		int numEqualSlotPlantUnlock = 0;
		//get the number of card choosing to pass this problem
		int numPlantChosed = 0;

		// Number of chosen plants to mark by the new mainStage: 0 up to stage 4, 1 from 5, 2 from
		// 14, 3 from 26, and 4 from 38.
		if (Global.GetComponent<GlobalControl> ().mainStage > 37) {
			numPlantCanShuffled = 4;
		} else if (Global.GetComponent<GlobalControl> ().mainStage > 25) {
			numPlantCanShuffled = 3;
		} else if (Global.GetComponent<GlobalControl> ().mainStage > 13) {
			numPlantCanShuffled = 2;
		} else if (Global.GetComponent<GlobalControl> ().mainStage > 4) {
			numPlantCanShuffled = 1;
		}
			
		// Counts the slots holding plant ids 0, 16 or 27, which are never picked below, and counts
		// all filled (non-48) slots as the random range.
		for (int q = 0; q < 8; q++) {
			//if plant are tutorials, don't shuffle them and they don't include numPlantChosed
			if (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q] == 0 || Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q] == 16 || Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q] == 27) {
				numEqualSlotPlantUnlock++;
			}
			//It'll tell me the number of plant choosing to pass the value to the rand function
			if (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [q] != 48) {
				numPlantChosed++;
			}
		}
		//random them until they don't same each other
		if (Global.GetComponent<GlobalControl> ().slotUnlock >= numPlantCanShuffled + numEqualSlotPlantUnlock) {
			numPlantCanShuffled = numPlantCanShuffled;
		} else {
			//not equal is to pass the better value to rand function
			numPlantCanShuffled = Global.GetComponent<GlobalControl> ().slotUnlock - numEqualSlotPlantUnlock;
		}
		//limit 4 and re random them to keep value is high
		for (int w = 0; w < numPlantCanShuffled; w++) {
			do {
				do {
					do {
						do {
							listCanNotShuffled [w] = Random.Range (0, numPlantChosed);
						} while (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [listCanNotShuffled [w]] == 0 || Global.GetComponent<GlobalControl> ().ListSlotIsChosing [listCanNotShuffled [w]] == 16 || Global.GetComponent<GlobalControl> ().ListSlotIsChosing [listCanNotShuffled [w]] == 27);
					} while (w == 1 && listCanNotShuffled [1] == listCanNotShuffled [0]);
				} while (w == 2 && (listCanNotShuffled [2] == listCanNotShuffled [0] || listCanNotShuffled [2] == listCanNotShuffled [1]));
			} while (w == 3 && (listCanNotShuffled [3] == listCanNotShuffled [0] || listCanNotShuffled [3] == listCanNotShuffled [1] || listCanNotShuffled [3] == listCanNotShuffled [2]));
			// Sets the status of the plant in the picked slot, not of the slot index, to 3.
			Global.GetComponent<GlobalControl> ().ListPlantStatus [Global.GetComponent<GlobalControl> ().ListSlotIsChosing [listCanNotShuffled [w]]] = 3;
		}

		// Reaching stage 4, 7, 15, 22 or 30 unlocks one more slot and sets introSlotUnlock.
		if (Global.GetComponent<GlobalControl> ().mainStage == 4 || Global.GetComponent<GlobalControl> ().mainStage == 7 || Global.GetComponent<GlobalControl> ().mainStage == 15 || Global.GetComponent<GlobalControl> ().mainStage == 22 || Global.GetComponent<GlobalControl> ().mainStage == 30) {
			Global.GetComponent<GlobalControl> ().slotUnlock++;
			Global.GetComponent<GlobalControl> ().introSlotUnlock = true;
		}
		//Reset card chose
		int i = 0;
		// Clears slots to 48 from index 0 until it meets one already at 48. i stops at 7, so with
		// all eight filled, slot 7 is set and the next check ends the loop.
		while (Global.GetComponent<GlobalControl> ().ListSlotIsChosing [i] != 48) {
			Global.GetComponent<GlobalControl> ().ListSlotIsChosing [i] = 48;
			if (i < 7) {
				i++;
			}
		}
	}

	public void LoseStage(GameObject g) {
		//Avoid texture of lose board in the listener, also prevents the lose board appear 2 times
		if (!GetComponent<LoseGameControl> ().enabled) {
			GetComponent<LoseGameControl> ().enabled = true;
			// Hands the zombie that caused the loss to DragCameraControl and sets cameraOn to 1
			// before the player object is deactivated.
			mainCamera.GetComponent<DragCameraControl> ().posNewZombie = g;
			mainCamera.GetComponent<DragCameraControl> ().cameraOn = 1;
			au.clip = null;
			au.PlayOneShot (listAudioControl [11], 1f);
			player.SetActive (false);
		}
	}

	void OnWinBoard() {
		winBoard.SetActive (true);
		au.PlayOneShot (listAudioControl [8], 1f);
	}

	public void NextStage() {
		// The scene load runs 0.3 s after the click sound starts.
		Invoke ("DelayNextStage", 0.3f);
		au.PlayOneShot (listAudioControl [0], 1f);
	}

	void DelayNextStage() {
		//Save data this play
		Global.GetComponent<WriteJson>().SaveData();
		//stage 40 is ending game,
		if (Global.GetComponent<GlobalControl> ().mainStage < 41) {
			Application.LoadLevel ("ChoosePlant");
		} else {
			Application.LoadLevel ("IntroGame");
		}

	}

	public void OpenMenu() {
		mainPanel.SetActive (true);
		menuBoard.SetActive (true);
		// Pausing sets timeScale to 0, which also stops Invoke timers and Update's
		// Time.deltaTime-based water and action timers until BackToGame or YesQuit sets it back to
		// 1.
		Time.timeScale = 0;
		au.PlayOneShot (listAudioControl [0], 1f);
	}

	public void BackToGame() {
		mainPanel.SetActive (false);
		menuBoard.SetActive (false);
		Time.timeScale = 1f;
		au.PlayOneShot (listAudioControl [1], 1f);
	}

	public void MusicOnOff() {
		if (Global.GetComponent<GlobalControl> ().musicOn) {
			Global.GetComponent<GlobalControl> ().musicOn = false;
			musicText.text = "MUSIC ON";
			au.PlayOneShot (listAudioControl [0], 1f);
			au.clip = null;
		} else {
			Global.GetComponent<GlobalControl> ().musicOn = true;
			musicText.text = "MUSIC OFF";
			au.PlayOneShot (listAudioControl [0], 1f);
			au.clip = soundTrack;
			au.Play ();
		}
	}

	public void OpenQuitBoard(int i) {
		quitBoard.SetActive (true);
		menuBoard.SetActive (false);
		if (i == 0) {
			textQuitBoard.text = "Are you sure you want to Restart Stage";
			sceneWantLoad = i;
		} else {
			textQuitBoard.text = "Are you sure you want to Quit Stage";
			sceneWantLoad = i;
		}
		au.PlayOneShot (listAudioControl [0], 1f);
	}

	public void YesQuit() {
		// timeScale must return to 1 before the Invoke, or the 0.3 s DelayQuit would never fire
		// while the menu has the game paused.
		Time.timeScale = 1;
		Invoke ("DelayQuit", 0.3f);
		au.PlayOneShot (listAudioControl [0], 1f);
	}

	public void NoQuit() {
		quitBoard.SetActive (false);
		BackToGame ();
		au.PlayOneShot (listAudioControl [1], 1f);
	}

	void DelayQuit() {
		//Save data this play
		Global.GetComponent<WriteJson>().SaveData();
		// Restarting reloads the layout that matches the stage: mainStage 1 uses
		// "MainStage1Floor", 2 to 6 use "MainStage2Floor", and 7 or more use "MainStage3Floor".
		if (sceneWantLoad == 0) {
			if (Global.GetComponent<GlobalControl> ().mainStage > 6) {
				Application.LoadLevel ("MainStage3Floor");
			} else if (Global.GetComponent<GlobalControl> ().mainStage > 1) {
				Application.LoadLevel ("MainStage2Floor");
			} else {
				Application.LoadLevel ("MainStage1Floor");
			}
		} else {
			Application.LoadLevel ("ChoosePlant");
		}
	}

	public void AddBoxAward() {
		// Adds one to the saved award count; like every GlobalControl change, it is written out
		// only by SaveData in DelayNextStage or DelayQuit.
		Global.GetComponent<GlobalControl> ().award++;
	}

	//Reset the item effects that are not equipped
	void AddItemPlayer() {
		// For each of the 8 outfit slots not equipped, it writes the base value and hides the
		// matching gear. Equipped slots keep whatever values the player and this component already
		// have. For example, without outfit 1, maxWater becomes 50 and the plain water icon
		// replaces the bucket.
		for (int i = 0; i < 8; i++) {
			if (!Global.GetComponent<GlobalControl>().ListOutfitEquiped[i]) {
				switch (i) {
				case 0:
					player.GetComponent<MainCharControl> ().timeWater = 5f;
					player.GetComponent<MainCharControl> ().srinkler.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1);
					break;
				case 1:
					// Sets the water capacity that Update divides by for the bar, so if outfit 1
					// is equipped, maxWater must already hold a positive value.
					maxWater = 50f;
					iconWater.SetActive (true);
					iconBucket.SetActive (false);
					break;
				case 2:
					speedWaterRestore = 1f;
					TapWater.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1);
					break;
				case 3:
					player.GetComponent<MainCharControl> ().leftShoes.SetActive (false);
					player.GetComponent<MainCharControl> ().rightShoes.SetActive (false);
					player.GetComponent<MainCharControl> ().maxSpeed = 1f;
					break;
				case 4:
					player.GetComponent<MainCharControl> ().glasses.SetActive (false);
					player.GetComponent<MainCharControl> ().Sight.GetComponent<BoxCollider2D> ().size = new Vector2 (2.5f, 1.45f);
					break;
				case 5:
					player.GetComponent<MainCharControl> ().leftGloves.SetActive (false);
					player.GetComponent<MainCharControl> ().rightGloves.SetActive (false);
					timeDelayPlayerAttack = 1.5f;
					break;
				case 6:
					player.GetComponent<MainCharControl> ().timeDig = 3f;
					player.GetComponent<MainCharControl> ().goldShovel.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1);
					break;
				case 7:
					lucky = false;
					player.GetComponent<MainCharControl> ().hat.SetActive (false);
					break;
				}

			}
		}
	}

	/// <summary>
	/// Spawns the water effect at the player and fills the meter at once; Update shows it on the
	/// next frame.
	/// </summary>
	public void AddWater() {
		GameObject waterAdded = Instantiate (addWater, player.transform.position, Quaternion.identity);
		curWater = maxWater;
	}

	public void AddHealthAll() {
		// Only spawns the shock wave prefab 1 unit above the player; any healing is left to that
		// prefab.
		GameObject shock = Instantiate (addShockWave, new Vector2 (player.transform.position.x, player.transform.position.y + 1f), Quaternion.identity);
	}

	public void LoadIntroZombie() {
		// The text chosen is zombieUnlock - 1, so zombieUnlock 1 shows the normal zombie and 18
		// the clown; other values leave both texts unchanged.
		switch (Global.GetComponent<GlobalControl> ().zombieUnlock - 1) {
		case 0:
			nameZombie.text = "Normal Zombie";
			introZombie.text = "Zombie with a suit vest and trousers, weak and wander around.";
			break;
		case 1:
			nameZombie.text = "Feces Zombie";
			introZombie.text = "Zombie with a shit on the head, looks much more aggressive.";
			break;
		case 2:
			nameZombie.text = "Toilet Zombie";
			introZombie.text = "Zombie with a toilet on the head, strong and brave.";
			break;
		case 3:
			nameZombie.text = "Young Zombie";
			introZombie.text = "Zombie with small body but very agile and dangerous.";
			break;
		case 4:
			nameZombie.text = "Dirty Zombie";
			introZombie.text = "Zombie with a shit on hand, ready to throw them towards you anytime.";
			break;
		case 5:
			nameZombie.text = "Crawl Zombie";
			introZombie.text = "Zombie with disabled legs, must crawl to move, good at dodging bullet.";
			break;
		case 6:
			nameZombie.text = "Suicide Zombie";
			introZombie.text = "Zombie always worn the bombs, ready to explode if he wants.";
			break;
		case 7:
			nameZombie.text = "Sporting Zombie";
			introZombie.text = "Zombie with a sport coat, long jump skills help him easy accessible prey.";
			break;
		case 8:
			nameZombie.text = "Fat Zombie";
			introZombie.text = "Zombie with a big bump, looks very lazy and sleazy.";
			break;
		case 9:
			nameZombie.text = "Old Zombie";
			introZombie.text = "Zombie with long beard and a crutch, wander and not care things around.";
			break;
		case 10:
			nameZombie.text = "Petard Zombie";
			introZombie.text = "Zombie with blond hair, uses firecrackers, he looks very dangerous.";
			break;
		case 11:
			nameZombie.text = "Worker Zombie";
			introZombie.text = "Zombie with miner profession, is still a great excavator.";
			break;
		case 12:
			nameZombie.text = "Patient Zombie";
			introZombie.text = "Suffer from anemia, must regular blood transfusions to sustain life.";
			break;
		case 13:
			nameZombie.text = "Carpenter Zombie";
			introZombie.text = "With worn wooden plates, often precedes to protect the other zombies.";
			break;
		case 14:
			nameZombie.text = "Captive Zombie";
			introZombie.text = "He have just escaped from jail, is zombie gang leader.";
			break;
		case 15:
			nameZombie.text = "Very Fat Zombie";
			introZombie.text = "Zombies being overweight, he looks very slowly and heavily.";
			break;
		case 16:
			nameZombie.text = "Farmer Zombie";
			introZombie.text = "Is a farmer in his hometown and being infected, he looks miserable.";
			break;
		case 17:
			nameZombie.text = "Clown Zombie";
			introZombie.text = "Zombies with a clown mask and puppet box, has spread terror everywhere.";
			break;
		}
	}
		
}
