/*
 * Runs the screen where plants are chosen before a battle. Start reads the persistent
 * GlobalControl object found by the "Global" tag, builds a card for each plant and lock cards for
 * unavailable slots, then schedules ClosePanel two seconds later. ClosePanel hides the start
 * panel, reveals the zombie preview and may open a tutorial step. UI buttons then call StartGame,
 * the item methods or the navigation methods, and every scene change first saves through
 * WriteJson. Navigation passes a scene code from 1 to 5 through sceneWantLoad, which YesQuit maps
 * to a scene, and the tutorial advances through LoadTutorial keyed on GlobalControl.IDTutorial.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChoosePlantControl : MonoBehaviour {
	public List<GameObject> ListButtonPlant = new List<GameObject>();
	public List<GameObject> ListButtonUnlockSlot = new List<GameObject>();
	public List<Text> ListTextTimeCooldownPlant= new List<Text>();
	
	public List<GameObject> ListSlotStart = new List<GameObject>();
	public List<GameObject> ListSlotChosen = new List<GameObject>();
	public List<bool> ListBoolPlantChosen = new List<bool>();
	
	public GameObject PlantCardPrefab;
	public GameObject LockCardPrefab;
	public GameObject panel;
	public GameObject panelStart;
	public GameObject sparkEffect;
	public GameObject bufEeffect;
	public GameObject sleepIcon;
	public GameObject tiredIcon;
	public bool isPressingMenu;
	/// <summary>
	/// Scene object tagged Global that holds GlobalControl and WriteJson; it is found in Start, so
	/// every other method relies on Start having run.
	/// </summary>
	private GameObject global;
	/// <summary>
	/// Compared with GlobalControl.slotUnlock by StartGame.
	/// </summary>
	public int slotPicked;

	public GameObject itemBoard;
	public Text countCafe;
	public Text countMedicine;
	public GameObject iconWater;
	public Text nameStage;

	public Text textCountNewTrainingStage;
	private int countPlantTraining;
	private int countNewTrainingStage;
	public GameObject iconTrain;

	/// <summary>
	/// Index 0 plays on accepted clicks, 1 when the item board closes, 2 on refused actions, 4 when
	/// an item is applied and 5 for the slot-unlock intro.
	/// </summary>
	public AudioClip[] listAudio = new AudioClip[10];
	/// <summary>
	/// Set once coffee wakes a plant. The wake-up is stored only on this scene's card, never in
	/// GlobalControl, so navigation then goes through the quit board.
	/// </summary>
	private bool usedCafe;
	/// <summary>
	/// Scene code from 1 to 5 that YesQuit reads; it must be set before YesQuit runs.
	/// </summary>
	private int sceneWantLoad;
	public GameObject quitBoard;

	public GameObject plantBoard;

	private AudioSource au;

	/// <summary>
	/// LoadTutorial replaces entries 0, 1, 2 and 7 with their first child.
	/// </summary>
	public GameObject[] listTargetTutorial = new GameObject[10];
	public GameObject tutorial;
	public Text textTutorial;

	public GameObject tutorialBoard;
	public Text textIntroTutorial;
	/// <summary>
	/// While true, Update scrolls the card list toward its end.
	/// </summary>
	private bool handleMove;
	// Use this for initialization
	void Start () {
		// ShowAd runs two seconds later to show the interstitial requested here.
		GetComponentInChildren<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		Invoke ("ShowAd", 2f);
		panelStart.SetActive(true);
		global = GameObject.FindGameObjectWithTag ("Global");
		au = GetComponent<AudioSource> ();
		// Stages come in groups of three, and stage 40 gets its own label. With integer division,
		// stage 5 gives (5-1)/3+1 = 2 and 5-(4/3)*3 = 2, so the label reads "Stage 2 - 2".
		if (global.GetComponent<GlobalControl> ().mainStage != 40) {
			nameStage.text = "Stage\n"+ ((global.GetComponent<GlobalControl> ().mainStage - 1) / 3 + 1) + " - " + (global.GetComponent<GlobalControl> ().mainStage - (global.GetComponent<GlobalControl> ().mainStage - 1) / 3 * 3);
				} else nameStage.text = "Final\nStage";
		countCafe.text = "" + global.GetComponent<GlobalControl> ().cafe;
		countMedicine.text = "" + global.GetComponent<GlobalControl> ().medicine;
		if (!global.GetComponent<GlobalControl> ().musicOn) {
			au.clip = null;
		}
		countPlantTraining = 0;
		countNewTrainingStage = 0;
		// Shows the water icon if any of the first 33 garden spots holds a value other than 48 and
		// its water date is below timeRemaining; the loop stops at the first match.
		for (int i = 0; i < 33; i++) {
			if (global.GetComponent<GlobalControl>().ListPlantsInGarden[i] != 48 && global.GetComponent<GlobalControl>().ListDateWaterGarden[i] < global.GetComponent<GlobalControl>().timeRemaining)
			{
				iconWater.SetActive(true);
				break;
			}
		}

		// Resets all eight chosen-slot entries to 48 before any card can be picked.
		for (int a=0;a<8;a++)
		{
			global.GetComponent<GlobalControl>().ListSlotIsChosing[a]=48;
		}

		//Instatiate plant button and cooldown
		for (int i=0;i<48;i++)
		{
			// Each of the 48 plant indexes gets either a playable card or a lock card in its
			// matching start slot.
			if (global.GetComponent<GlobalControl>().ListPlantUnlock[i])
			{
				// STT is written on the prefab before cloning, so each clone carries its own plant
				// index, which UseMedicine later reads.
				PlantCardPrefab.GetComponent<PlantCardControl>().STT=i;
				ListButtonPlant[i] = Instantiate (PlantCardPrefab, ListSlotStart[i].transform.position, transform.rotation) as GameObject;
				ListButtonPlant[i].transform.SetParent(ListSlotStart[i].transform);
				ListButtonPlant[i].GetComponent<Transform>().localScale = new Vector3(0.65f,1.55f,1f);
				ListButtonPlant[i].GetComponent<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[i];
				ListTextTimeCooldownPlant[i] = ListButtonPlant[i].GetComponent<PlantCardControl>().text;
				ListTextTimeCooldownPlant[i].text = "" + global.GetComponent<GlobalControl>().ListPlantCooldown[i];
				// Plants 22, 27, 30 and 31 are left out of the training counts. Every other
				// unlocked plant counts, and those with a nonzero training high score count as
				// done; for example, 10 counted with 7 scored shows 3 on iconTrain.
				if(i != 22 && i != 27 && i != 30 && i != 31)
				{
					countPlantTraining++;
					if(global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[i] != 0)
					{
						countNewTrainingStage++;
					}
				}
				// Marks the newest plant through the card just parented to its start slot.
				if(i == global.GetComponent<GlobalControl>().IDNewPlant)
				{
					ListSlotStart[i].GetComponentInChildren<PlantCardControl>().newIcon.SetActive(true);
				}

				// A plant with status above 0 is dimmed to 60% alpha and gets a tired icon,
				// whatever its index; UseMedicine undoes this.
				if(global.GetComponent<GlobalControl>().ListPlantStatus[i] > 0)
				{
					ListButtonPlant[i].GetComponent<Image>().color = new Color(1f,1f,1f,0.6f);
					GameObject icon = Instantiate(tiredIcon,ListSlotStart[i].transform.position,Quaternion.identity) as GameObject;
					icon.transform.SetParent(ListButtonPlant[i].transform);
					icon.GetComponent<RectTransform>().localScale = new Vector3(0.6f,0.6f,1f);
					ListButtonPlant[i].GetComponent<PlantCardControl>().iconStatus = icon;
				}
				else if(i < 8)
				{
					// Plants 0 to 7 sleep on every stage number divisible by 3, and UseCafe can
					// wake them.
					if(global.GetComponent<GlobalControl>().mainStage % 3 == 0)
					{
						ListButtonPlant[i].GetComponent<PlantCardControl>().isSleeping = true;
						ListButtonPlant[i].GetComponent<Image>().color = new Color(1f,1f,1f,0.6f);
						GameObject icon = Instantiate(sleepIcon,ListSlotStart[i].transform.position,Quaternion.identity) as GameObject;
						icon.transform.SetParent(ListButtonPlant[i].transform);
						icon.GetComponent<RectTransform>().localScale = new Vector3(0.6f,0.6f,1f);
						ListButtonPlant[i].GetComponent<PlantCardControl>().iconStatus = icon;
					}
					else if(global.GetComponent<GlobalControl>().ListPlantStatus[i] > 0)
					{
						ListButtonPlant[i].GetComponent<Image>().color = new Color(1f,1f,1f,0.6f);
						GameObject icon = Instantiate(tiredIcon,ListSlotStart[i].transform.position,Quaternion.identity) as GameObject;
						icon.transform.SetParent(ListButtonPlant[i].transform);
						icon.GetComponent<RectTransform>().localScale = new Vector3(0.6f,0.6f,1f);
						ListButtonPlant[i].GetComponent<PlantCardControl>().iconStatus = icon;
					}
				}
				else if(i > 15 && i < 24)
				{
					// Plants 16 to 23 sleep when the stage number mod 3 is 1 or 2, so this group
					// and plants 0 to 7 never sleep on the same stage.
					if(global.GetComponent<GlobalControl>().mainStage % 3 > 0)
					{
						ListButtonPlant[i].GetComponent<PlantCardControl>().isSleeping = true;
						ListButtonPlant[i].GetComponent<Image>().color = new Color(1f,1f,1f,0.6f);
						GameObject icon = Instantiate(sleepIcon,ListButtonPlant[i].transform.position,Quaternion.identity) as GameObject;
						icon.transform.SetParent(ListButtonPlant[i].transform);
						icon.GetComponent<RectTransform>().localScale = new Vector3(0.6f,0.6f,1f);
						ListButtonPlant[i].GetComponent<PlantCardControl>().iconStatus = icon;
					}
					else if(global.GetComponent<GlobalControl>().ListPlantStatus[i] > 0)
					{
						ListButtonPlant[i].GetComponent<Image>().color = new Color(1f,1f,1f,0.6f);
						GameObject icon = Instantiate(tiredIcon,ListSlotStart[i].transform.position,Quaternion.identity) as GameObject;
						icon.transform.SetParent(ListButtonPlant[i].transform);
						icon.GetComponent<RectTransform>().localScale = new Vector3(0.6f,0.6f,1f);
						ListButtonPlant[i].GetComponent<PlantCardControl>().iconStatus = icon;
					}
				}
			}
			else
			{
				// A locked plant gets a lock card showing sprite 48, the entry after the 48 plant
				// sprites, scaled larger than a plant card.
				ListButtonPlant[i] = Instantiate (LockCardPrefab, ListSlotStart[i].transform.position,transform.rotation) as GameObject;
				ListButtonPlant[i].transform.SetParent(ListSlotStart[i].transform);
				ListButtonPlant[i].GetComponentInChildren<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[48];
				ListButtonPlant[i].GetComponent<Transform>().localScale = new Vector3(1f,2.38f,1f);
			}


		}

		//Instatiate slot unlockable
		for (int i = 8;i>2;i--)
		{
			// Counts down from slot 8 to slot 3 and locks each slot above slotUnlock, so slots 1
			// and 2 never get a lock. With slotUnlock 5, slots 6, 7 and 8 (indexes 5 to 7) get
			// lock cards.
			if(i > global.GetComponent<GlobalControl> ().slotUnlock)
			{
				ListButtonUnlockSlot[i-1] = Instantiate(LockCardPrefab,transform.position,transform.rotation) as GameObject;
				ListButtonUnlockSlot[i-1].transform.SetParent(ListSlotChosen[i-1].transform);
				ListButtonUnlockSlot[i-1].GetComponent<Transform>().localScale =new Vector3(0.97f,2.38f,1f);
				ListButtonUnlockSlot[i-1].transform.position = ListSlotChosen[i-1].transform.position;
			}
		}

		// The badge shows the number of training stages not yet scored, and appears only when
		// there is at least one.
		if (countPlantTraining > countNewTrainingStage)
		{
			iconTrain.SetActive(true);
			textCountNewTrainingStage.text = ""+(countPlantTraining - countNewTrainingStage);
		}
		// The start panel stays up for two seconds before ClosePanel runs.
		Invoke ("ClosePanel", 2f);


	}

	void Update () 
	{
		if(handleMove)
		{
			// Adds deltaTime each frame, so a full scroll from 0 takes about one second. It stops
			// only when the value equals exactly 1, which depends on the scrollbar clamping its
			// value.
			GetComponentInChildren<Scrollbar>().value+=Time.deltaTime;
			if(GetComponentInChildren<Scrollbar>().value == 1f) handleMove = false;
		}
	}

	/// <summary>
	/// Runs once, two seconds after Start: it enables audio, plays the slot-unlock intro if one is
	/// pending, reveals the zombies, picks the tutorial step for this stage and destroys the start
	/// panel.
	/// </summary>
	void ClosePanel()
	{
		au.enabled = true;

		//Intro unlock new slot
		if (global.GetComponent<GlobalControl> ().introSlotUnlock) 
		{
			// slotUnlock-1 is the index of the newest unlocked slot. A lock card with its animator
			// on plays there and is removed after 1.5 s, then Sparkle uses the same index.
			GameObject effect = Instantiate(LockCardPrefab,ListSlotChosen[global.GetComponent<GlobalControl>().slotUnlock-1].transform.position,Quaternion.identity) as GameObject;
			effect.GetComponent<Animator>().enabled = true;
			effect.transform.SetParent(transform);
			effect.GetComponent<Transform>().localScale = new Vector3(1f,1f,1f);
			Destroy(effect,1.5f);
			Invoke ("Sparkle", 1.5f);
			// Cleared so the intro plays only once.
			global.GetComponent<GlobalControl>().introSlotUnlock = false;
			au.PlayOneShot(listAudio[5],1f);
		}

		// The object tagged BulletZombie serves as the zombie container, and the render object of
		// each of its ZombiesControl children is turned on.
		GameObject zombieManager = GameObject.FindGameObjectWithTag ("BulletZombie");
		foreach (ZombiesControl ch in zombieManager.GetComponentsInChildren<ZombiesControl> ()) {
			ch.render.SetActive(true);
		}

		if(true)
		{
			// The branches are checked in order. On stage 1, any value below 17 restarts at 0. On
			// stage 2, values below 22 restart at 17, 22 to 25 at 22, and 26 to 31 at 26, while 32
			// shows the closing text. So an unfinished step replays from its first value on the
			// next visit.
			if(global.GetComponent<GlobalControl>().IDTutorial <40)
			{
				if(global.GetComponent<GlobalControl>().IDTutorial <17 
				   && global.GetComponent<GlobalControl>().mainStage == 1){
					{
						global.GetComponent<GlobalControl>().IDTutorial = 0;
						tutorialBoard.SetActive(true);
						panel.SetActive(true);
						textIntroTutorial.text = "Let's start Tutorial.\nStep 1:\nChoose Plant to ready for Battle";
						textIntroTutorial.fontSize = 20;
					}
				}
				else if(global.GetComponent<GlobalControl>().IDTutorial < 22  
				        && global.GetComponent<GlobalControl>().mainStage == 2){
					{
						global.GetComponent<GlobalControl>().IDTutorial = 17;
						tutorialBoard.SetActive(true);
						panel.SetActive(true);
						textIntroTutorial.text = "Congratulations you have completed\nthe first stage.\nStep 2: Let's continue to learn about Garden";
						textIntroTutorial.fontSize = 20;
					}
				}
				else if(global.GetComponent<GlobalControl>().IDTutorial < 26  
				        && global.GetComponent<GlobalControl>().mainStage == 2){
					{
						global.GetComponent<GlobalControl>().IDTutorial = 22;
						tutorialBoard.SetActive(true);
						panel.SetActive(true);
						textIntroTutorial.text = "Welcome back.\nStep 3: Let's continue to learn\nabout information of the plants and zombies";
						textIntroTutorial.fontSize = 20;
					}
				}
				else if(global.GetComponent<GlobalControl>().IDTutorial < 32 && global.GetComponent<GlobalControl>().mainStage == 2){
					{
						global.GetComponent<GlobalControl>().IDTutorial = 26;
						tutorialBoard.SetActive(true);
						panel.SetActive(true);
						textIntroTutorial.text = "Step 4: Let's continue to learn\nabout Plant Training Stage";
					}
				}
				else if(global.GetComponent<GlobalControl>().IDTutorial == 32 && global.GetComponent<GlobalControl>().mainStage == 2){
					{
						tutorialBoard.SetActive(true);
						panel.SetActive(true);
						textIntroTutorial.text = "End Tutorial.\nContinue to choose plants and protect\nyour house";
						textIntroTutorial.fontSize = 20;
						// Moves IDTutorial to 33 so the closing message appears only once.
						global.GetComponent<GlobalControl>().IDTutorial ++;
					}
				}
				else if(global.GetComponent<GlobalControl>().IDTutorial > 36 && global.GetComponent<GlobalControl>().IDTutorial < 41
				        && global.GetComponent<GlobalControl>().mainStage == 4)
				{
					// The outer check caps IDTutorial at 39, so only 37, 38 and 39 reach this
					// branch.
					global.GetComponent<GlobalControl>().IDTutorial = 38;
					tutorialBoard.SetActive(true);
					panel.SetActive(true);
					textIntroTutorial.text = "You have just unlock Explosive Pea.\nTry it now!";
				}
			}
		}
		// panelStart is destroyed, not hidden, so it is gone for the rest of this scene.
		Destroy (panelStart);
	}

	//Select plant function
	public void StartGame()
	{
		// The battle starts only when slotPicked equals slotUnlock; otherwise the refusal sound
		// plays.
		if(slotPicked == global.GetComponent<GlobalControl>().slotUnlock)
		{
			au.PlayOneShot(listAudio[0],1f);
			// The 0.3 s delay lets the click sound start before the scene changes.
			Invoke ("DelayStart", 0.3f);
		}
		else
		{
			au.PlayOneShot(listAudio[2],1f);
		}
	}

	void DelayStart()
	{

		// Saves before loading. Stages above 6 use MainStage3Floor, stages 2 to 6 use
		// MainStage2Floor, and stage 1 or lower uses MainStage1Floor.
		global.GetComponent<WriteJson> ().SaveData ();
		if (global.GetComponent<GlobalControl> ().mainStage > 6) {
			Application.LoadLevel ("MainStage3Floor");
		} else if (global.GetComponent<GlobalControl> ().mainStage > 1) {
			Application.LoadLevel ("MainStage2Floor");
		} else 
		{
			Application.LoadLevel ("MainStage1Floor");
		}
	}

	//Direction function
	public void BackToMain()
	{
		// Codes 1 to 5 match YesQuit's switch. If coffee was used, the quit board asks first;
		// otherwise YesQuit runs after 0.3 s.
		if (usedCafe) OpenQuitBoard(5);
		else 
				{
						sceneWantLoad = 5;
						Invoke ("YesQuit", 0.3f);
				}
		au.PlayOneShot(listAudio[0],1f);
	}

	public void LoadGarden()
	{
		// Same flow as BackToMain, with code 4 for Garden.
		if (usedCafe) OpenQuitBoard(4);
		else 
				{
						sceneWantLoad = 4;
						Invoke("YesQuit",0.3f);
				}
		au.PlayOneShot(listAudio[0],1f);
	}

	public void LoadShop()
	{
		// Same flow, with code 3 for Shop.
		if (usedCafe) OpenQuitBoard(3);
		else 
				{
						sceneWantLoad = 3;
						Invoke ("YesQuit", 0.3f);
				}
		au.PlayOneShot(listAudio[0],1f);
	}

	public void LoadInfoPlant()
	{
		// Same flow, with code 2 for InfoPlant.
		if (usedCafe) OpenQuitBoard(2);
		else 
					{
							sceneWantLoad = 2;
							Invoke ("YesQuit", 0.3f);
					}
		au.PlayOneShot(listAudio[0],1f);
	}

	public void LoadTrainingStage()
	{
		// Same flow, with code 1 for ChoosePlantTraining.
		if (usedCafe) OpenQuitBoard(1);
		else 
					{
							sceneWantLoad = 1;
							Invoke ("YesQuit", 0.3f);
					}
		au.PlayOneShot(listAudio[0],1f);
	}

	void Sparkle()
	{
		// Runs 1.5 s after the unlock intro, when its lock card is removed, and leaves a spark at
		// the same slot.
		GameObject effect = Instantiate(sparkEffect,ListSlotChosen[global.GetComponent<GlobalControl>().slotUnlock-1].transform.position,Quaternion.identity) as GameObject;
		effect.transform.SetParent(transform);
	}



	
	public void CloseItemBoard()
	{
		panel.SetActive (false);
		itemBoard.SetActive (false);
		au.PlayOneShot(listAudio[1],1f);
	}
	
	public void UseCafe()
	{
		// The card to treat is found by the ChosenPot tag. Coffee is spent only while stock
		// remains and only on a sleeping card.
		GameObject plant = GameObject.FindGameObjectWithTag ("ChosenPot");
		if(global.GetComponent<GlobalControl>().cafe >0 && plant.GetComponent<PlantCardControl>().isSleeping)
		{
			global.GetComponent<GlobalControl>().cafe--;
			countCafe.text = "" + global.GetComponent<GlobalControl>().cafe;
			plant.GetComponent<PlantCardControl>().isSleeping = false;
			
			panel.SetActive (false);
			itemBoard.SetActive(false);
			
			// Removing the status icon and restoring full alpha reverses what Start applied.
			Destroy(plant.GetComponent<PlantCardControl>().iconStatus);
			plant.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			GameObject effect = Instantiate(bufEeffect,plant.transform.position,Quaternion.identity) as GameObject;
			effect.transform.SetParent(plant.transform);
			// From now on, leaving this scene goes through the quit board.
			usedCafe = true;
			au.PlayOneShot(listAudio[0],1f);
			au.PlayOneShot(listAudio[4],1f);
		}
		else
		{
			au.PlayOneShot(listAudio[2],1f);
		}
	}
	
	public void UseMedicine()
	{
		GameObject plant = GameObject.FindGameObjectWithTag ("ChosenPot");
		// Medicine needs stock and a status above 0 at the card's STT index. The status set to 0
		// in GlobalControl is what persists when data is saved.
		if (global.GetComponent<GlobalControl>().medicine >0 && global.GetComponent<GlobalControl>().ListPlantStatus[plant.GetComponent<PlantCardControl>().STT] > 0)
		{
			global.GetComponent<GlobalControl>().medicine--;
			countMedicine.text = "" + global.GetComponent<GlobalControl>().medicine;
			global.GetComponent<GlobalControl>().ListPlantStatus[plant.GetComponent<PlantCardControl>().STT] = 0;
			
			panel.SetActive (false);
			itemBoard.SetActive(false);
			
			Destroy(plant.GetComponent<PlantCardControl>().iconStatus);
			plant.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			GameObject effect = Instantiate(bufEeffect,plant.transform.position,Quaternion.identity) as GameObject;
			effect.transform.SetParent(plant.transform);
			au.PlayOneShot(listAudio[0],1f);
			au.PlayOneShot(listAudio[4],1f);
		}
		else
		{
			au.PlayOneShot(listAudio[2],1f);
		}
	}
	/// <summary>
	/// Shows the confirmation board and stores the destination; YesQuit or NoQuit handles the
	/// answer.
	/// </summary>
	private void OpenQuitBoard(int i)
	{
		panel.SetActive (true);
		quitBoard.SetActive (true);
		sceneWantLoad = i;
	}
	public void YesQuit ()
	{
		// Saves before leaving. A sceneWantLoad outside 1 to 5 only saves and plays the sound.
		global.GetComponent<WriteJson> ().SaveData ();
		au.PlayOneShot(listAudio[0],1f);

		switch (sceneWantLoad) 
		{
		case 1: Application.LoadLevel("ChoosePlantTraining"); break;
		case 2: Application.LoadLevel("InfoPlant");break;
		case 3: Application.LoadLevel("Shop");break;
		case 4: Application.LoadLevel("Garden");break;
		case 5: Application.LoadLevel("Main");break;
		}
	}
	public void NoQuit ()
	{
		// Closes the board without resetting sceneWantLoad, which the next navigation call
		// overwrites.
		panel.SetActive (false);
		quitBoard.SetActive (false);
		au.PlayOneShot(listAudio[0],1f);
	}

	public void QuitTutorialBoard()
	{
		tutorialBoard.SetActive(false);
		// LoadTutorial runs half a second after the intro board hides.
		Invoke ("LoadTutorial", 0.5f);
		au.PlayOneShot(listAudio[0],1f);

	}


	//Tutorial
	public void LoadTutorial()
	{
		// Hides the shared panel first; an IDTutorial value without a case stops here with nothing
		// else shown.
		panel.SetActive(false);
		switch (global.GetComponent<GlobalControl> ().IDTutorial) 
		{
				case 0: case 1: 
						// Targets 0 and 1 are swapped for their first child. The pointer moves
						// onto it, and it is reparented under the tutorial's Back child with
						// ButtonTutorialControl enabled.
						tutorial.SetActive(true);
						listTargetTutorial[global.GetComponent<GlobalControl> ().IDTutorial] =
								listTargetTutorial[global.GetComponent<GlobalControl> ().IDTutorial].GetComponent<Transform>().GetChild(0).gameObject;
						tutorial.transform.position = listTargetTutorial[global.GetComponent<GlobalControl> ().IDTutorial].transform.position;
						listTargetTutorial[global.GetComponent<GlobalControl> ().IDTutorial].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						listTargetTutorial[global.GetComponent<GlobalControl> ().IDTutorial].GetComponent<ButtonTutorialControl>().enabled = true;
						textTutorial.text = "Choose";
						break;

				case 2: 
						// Step 2 has no target: it starts the scroll through handleMove, advances
						// IDTutorial to 3 and calls itself one second later to run step 3.
						panel.SetActive(true);
						handleMove = true;
						global.GetComponent<GlobalControl> ().IDTutorial++;
						Invoke ("LoadTutorial", 1f);
						break;


				case 3:   tutorial.SetActive(true);
						  // Target 2 is swapped for its first child, like targets 0 and 1.
						  listTargetTutorial[2] = listTargetTutorial[2].GetComponent<Transform>().GetChild(0).gameObject;
						  tutorial.transform.position = listTargetTutorial[2].transform.position;
						  listTargetTutorial[2].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						  listTargetTutorial[2].GetComponent<ButtonTutorialControl>().enabled = true;
						  textTutorial.text = "Choose";
						  break;
				case 4:   tutorial.SetActive(true);
						  // Target 3 is used as it is, without taking a child.
						  tutorial.transform.position = listTargetTutorial[3].transform.position;
						  listTargetTutorial[3].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						  listTargetTutorial[3].GetComponent<ButtonTutorialControl>().enabled = true;
						  textTutorial.text = "Choose";
						  break;
				case 17: tutorial.SetActive(true);
						 tutorial.transform.position = listTargetTutorial[4].transform.position;
						 // Steps 17, 22 and 26 flip the pointer vertically and flip its Text back
						 // so the text is not upside down. These targets are only reparented; no
						 // ButtonTutorialControl is enabled for them here.
						 tutorial.transform.localScale = new Vector3(1f,-1f,1f);
						 tutorial.transform.FindChild("Text").transform.localScale = new Vector3(1f,-1f,1f);
						 listTargetTutorial[4].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						 textTutorial.text = "Go to Garden";
						 break;
				case 22: tutorial.SetActive(true);
						 tutorial.transform.position = listTargetTutorial[5].transform.position;
						 tutorial.transform.localScale = new Vector3(1f,-1f,1f);
						 tutorial.transform.FindChild("Text").transform.localScale = new Vector3(1f,-1f,1f);
						 listTargetTutorial[5].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						 textTutorial.text = "Go to Info Page";
						 break;
				case 26: tutorial.SetActive(true);
						 tutorial.transform.position = listTargetTutorial[6].transform.position;
						 tutorial.transform.localScale = new Vector3(1f,-1f,1f);
						 tutorial.transform.FindChild("Text").transform.localScale = new Vector3(1f,-1f,1f);
						 listTargetTutorial[6].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						 textTutorial.text = "Go to Training";
						 break;
				case 38: tutorial.SetActive(true);
						 // Target 7 is swapped for its first child, as in steps 0 and 1.
						 listTargetTutorial[7] = listTargetTutorial[7].GetComponent<Transform>().GetChild(0).gameObject;
						 tutorial.transform.position = listTargetTutorial[7].transform.position;
						 listTargetTutorial[7].transform.SetParent(tutorial.transform.FindChild("Back").transform);
						 listTargetTutorial[7].GetComponent<ButtonTutorialControl>().enabled = true;
						 textTutorial.text = "Choose";
						 break;
				case 39:
						// Step 39 turns off the Button on target 7 and steps IDTutorial back to
						// 38.
						listTargetTutorial[7].GetComponent<Button>().enabled = false;
						global.GetComponent<GlobalControl>().IDTutorial--;
						break;
		}
	}
	private void ShowAd()
	{
		// Shows the interstitial that Start requested two seconds earlier.
		GetComponentInChildren<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}
	
	
}
