/*
 * Runs the training menu. Stage buttons unlock according to which plants are unlocked, picking a
 * stage fills up to 12 plant cards, and StartGame sends the selected plant's stage to the Training
 * scene. listIDStage maps each of the 48 plant indices to a 1-based stage button number, where 0
 * means no training stage. listHighScore gives each plant the score that counts as cleared.
 * IDPlantTraining on the shared GlobalControl holds the selected plant, 48 means none, and
 * StartGame refuses to proceed while it is 48. While IDTutorial is below 32, a tutorial starts
 * after the opening panel closes and highlights three targets for steps 26 to 28.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasPlantTrainingControl : MonoBehaviour {
	private GameObject global;
	
	public GameObject[] listButtonStage = new GameObject[11];
	/// <summary>
	/// Indexed by plant, and the value minus one indexes listButtonStage: plant 4, whose value is
	/// 5, unlocks listButtonStage[4]. No stage number appears more than 11 times, which keeps
	/// LoadStageCard within its 12 cards.
	/// </summary>
	private int[] listIDStage = new int[48]
		{1, 1, 1, 1, 5, 6, 4, 3, 1, 4, 7, 8, 3, 4, 5, 5, 1, 1, 11, 4, 5, 11, 0, 6, 5, 5, 5, 0, 5, 5, 0, 0, 10, 5, 4, 4, 4, 1, 9, 3, 2, 2, 2, 4, 4, 5, 1, 2};
	
	public GameObject[] listButtonPlantCard = new GameObject[12];
	
	public Text infoStage;
	public Text highScore;
	public Text bonusRemaning;
	/// <summary>
	/// Hidden because Start overwrites both tables with fixed values whatever the Inspector holds.
	/// </summary>
	[HideInInspector]
	public int[] listHighScore = new int[48];
	[HideInInspector]
	public int[] listMaxBonus = new int[48];
	
	
	public GameObject iconCleared;
	public GameObject groupStar;
	
	
	public GameObject buttonStart;
	public Text gold;
	
	public GameObject panelStart;
	
	public AudioClip[] listAudio = new AudioClip[5]; // printButton - start button - deny button - back - nextTutorial
	
	private AudioSource au;
	private int sceneWantGo; // 0: Training, 1: ChoosePlant
	
	
	// tao tutorial
	public GameObject guide;
	public GameObject tutorialBoard, tutorial, frame, panel;
	public GameObject[] listTargetTutorial = new GameObject[3];
	
	
	// Use this for initialization
	void Start () {
		global = GameObject.FindGameObjectWithTag("Global");
		au = GetComponent<AudioSource>();
		if (!global.GetComponent<GlobalControl>().musicOn) {
			au.clip = null;
		}
		
		// Clears the selection, so StartGame denies until a plant is set.
		global.GetComponent<GlobalControl>().IDPlantTraining = 48;
		
		bonusRemaning.text = "0";
		highScore.text = "0 / 0";
		infoStage.text = string.Empty;
		
		gold.text = string.Empty + global.GetComponent<GlobalControl>().gold;
		
		
		listHighScore = new int[48]
		{50, 30, 60, 50, 50, 25, 20, 20, 40, 60, 40, 35, 30, 25, 50, 50, 40, 40, 75, 50, 50, 90, 0, 40, 50, 50, 50, 0, 50, 50, 0, 0, 50, 50, 25, 35, 60, 50, 30, 30, 20, 20, 20, 30, 35, 50, 30, 20};
		listMaxBonus = new int[48]
			{1000, 1500, 2000, 2000, 1000, 2000, 1000, 3000, 1000, 2500, 1500, 2000, 3000, 1000, 1500, 1500, 1000, 1500, 2000, 2000, 1000, 2000, 0, 2000, 1500, 1500, 1500, 0, 1000, 2000, 0, 0, 1000, 2000, 1000, 1500, 2500, 1000, 2000, 1000, 2500, 1500, 1500, 1000, 1500, 1500, 1500, 2500};

		for (int i = 0; i < 48; i++) {
			// A stage button becomes opaque and clickable once any unlocked plant maps to it.
			// Plants with stage 0 are skipped so the index never becomes -1.
			if (global.GetComponent<GlobalControl>().ListPlantUnlock[i] && listIDStage[i] > 0) {
				listButtonStage[listIDStage[i] - 1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
				listButtonStage[listIDStage[i] - 1].GetComponent<Button>().enabled = true;
				foreach (Transform child in listButtonStage[listIDStage[i] - 1].transform) {
					child.gameObject.SetActive(true);
				}
			}
		}
		
		for (int i = 0; i < 11; i++) {
			// Full alpha marks an unlocked button here. Every other button shows its Main child as
			// a black silhouette, with the child's own image nearly invisible.
			if (listButtonStage[i].GetComponent<Image>().color.a != 1) {
				listButtonStage[i].transform.FindChild("Main").gameObject.SetActive(true);
				foreach (Image childImage in listButtonStage[i].transform.FindChild("Main").GetComponentsInChildren<Image>()) {
					childImage.color = new Color(0, 0, 0);
				}
				listButtonStage[i].transform.FindChild("Main").GetComponent<Image>().color = new Color(0, 0, 0, 0.01f);
			}
		}
		
		
		panelStart.SetActive(true);
		// The opening panel stays for 2 s; ClosePanel then enables the menu audio and may start
		// the tutorial.
		Invoke("ClosePanel", 2);
	}
	
	
	// dong huong dan lai
	void OffGuide() {
		guide.SetActive(false);
	}
	
	// close static panel
	void ClosePanel() {
		au.enabled = true;
		
		
		// Any tutorial step below 32 restarts this menu's tutorial at step 26.
		if (global.GetComponent<GlobalControl>().IDTutorial < 32) {
			global.GetComponent<GlobalControl>().IDTutorial = 26;
			tutorialBoard.SetActive(true);
			panel.SetActive(true);
			
			
		}
		
		Destroy(panelStart);
	}
	
	
	// bat dau tutorial
	public void QuitTutorialBoard() {
		tutorialBoard.SetActive(false);
		Invoke("LoadTutorial", 0.5f);
		au.PlayOneShot(listAudio[0], 1);
	}
	
	public void LoadTutorial() {
		// Only steps 26, 27 and 28 have a target. The step minus 26 indexes listTargetTutorial, so
		// step 27 highlights listTargetTutorial[1].
		if (global.GetComponent<GlobalControl>().IDTutorial < 29) {
			if (global.GetComponent<GlobalControl>().IDTutorial == 27) {
				frame.SetActive(true);
				// At step 27 the score and bonus texts are reparented onto this canvas while the
				// frame is shown.
				bonusRemaning.transform.SetParent(transform);
				highScore.transform.SetParent(transform);
				
				guide.SetActive(true);
				guide.GetComponentInChildren<Text>().text = "Each plant'll have a different training stage. How to score and gold can receive also different";
				Invoke("OffGuide", 7);
			} 
			
			
			tutorial.SetActive(true);
			tutorial.transform.position = listTargetTutorial[global.GetComponent<GlobalControl>().IDTutorial - 26].transform.position;
			// The target is reparented under the overlay's Back child at the overlay's position,
			// and its ButtonTutorialControl is enabled.
			listTargetTutorial[global.GetComponent<GlobalControl>().IDTutorial - 26].transform.SetParent(tutorial.transform.FindChild("Back").transform);
			listTargetTutorial[global.GetComponent<GlobalControl>().IDTutorial - 26].GetComponent<ButtonTutorialControl>().enabled = true;
		} 
	}
	
	
	public void LoadStageCard(int i) {
		// All cards are hidden and the old stars destroyed first, so no card from a previously
		// picked stage remains.
		for (int j = 0; j < 12; j++) {
			listButtonPlantCard[j].GetComponent<Image>().color = new Color(1, 1, 1, 0);
		}
		foreach (Transform child in groupStar.transform) {
			Destroy(child.gameObject);
		}
		
		global.GetComponent<GlobalControl>().IDPlantTraining = 48;
		
		for (int j = 0; j < 12; j++) {
			listButtonPlantCard[j].GetComponent<PlantCardInTrainingControl>().iconNew.SetActive(false);
			// Every card was just set to alpha 0, so this disables all of them; only the fill loop
			// below re-enables cards.
			if (listButtonPlantCard[j].GetComponent<Image>().color.a == 0) {
				listButtonPlantCard[j].GetComponent<Button>().enabled = false;
			} 
		}
		
		// k counts filled cards, so the unlocked plants of stage i + 1 fill cards from 0 in plant
		// order. For i = 3 these are plants whose entry is 4, such as plants 6 and 9.
		int k = 0;
		for (int j = 0; j < 48; j++) {
			if (listIDStage[j] - 1 == i && global.GetComponent<GlobalControl>().ListPlantUnlock[j]) {
				listButtonPlantCard[k].GetComponent<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[j];
				listButtonPlantCard[k].GetComponent<PlantCardInTrainingControl>().IDCard = j;
				// A plant counts as cleared once its stored best score reaches its target. Cleared
				// cards get a star and 0.7 alpha and stay disabled, so only unfinished plants can
				// be chosen.
				if (global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[j] >= listHighScore[j]) {
					GameObject regStarPrefab = Instantiate(iconCleared, listButtonPlantCard[k].transform.position, iconCleared.transform.rotation) as GameObject;
					regStarPrefab.transform.SetParent(groupStar.transform);
					regStarPrefab.GetComponent<Transform>().localScale = new Vector3(0.7f, 0.7f, 1);
					listButtonPlantCard[k].GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
				} else {
					listButtonPlantCard[k].GetComponent<Image>().color = new Color(1, 1, 1, 1);
					listButtonPlantCard[k].GetComponent<Button>().enabled = true;
					// A best score of 0 marks a plant never trained, which shows the new icon.
					if (global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[j] == 0) {
						listButtonPlantCard[k].GetComponent<PlantCardInTrainingControl>().iconNew.SetActive(true);
					}
				}
				k++;
			}
		}
		LoadInfoStage(i);
		// The score and bonus readouts return to zero until a card is picked.
		bonusRemaning.text = "0";
		highScore.text = "0 / 0";
		au.PlayOneShot(listAudio[0], 1);
	}
	
	private void LoadInfoStage(int i) {
		switch (i) {
		case 0:
			infoStage.text = "Training the ability to shoot accurately. Shoot straight to destroy all targets when they move from top to bottom.";
			break;
		case 1:
			infoStage.text = "Training the ability to shoot accurately. Lobbed to destroy all target when they move from right to left.";
			break;
		case 2:
			infoStage.text = "Training the ability to shoot accurately. Shoot falling - bullets to destroy all targets above land.";
			break;
		case 3:
			infoStage.text = "Training the ability create fruit. Control speed of the fruit basket to collect fruits from plants.";
			break;
		case 4:
			infoStage.text = "Training for the courage of plants. Face to face with dirty-zombies and dodge their attacks.";
			break;
		case 5:
			infoStage.text = "Training the ability to shoot accurately. Shoot two directions to destroy all targets when they move from top to bottom.";
			break;
		case 6:
			infoStage.text = "Training the ability to shoot accurately. Shoot three directions to destroy all targets when they move diagonally.";
			break;
		case 7:
			infoStage.text = "Training the ability to shoot accurately. Shoot by coordinates of the target when they are moving.";
			break;
		case 8:
			infoStage.text = "Training the ability to shoot accurately. Shoot rocket in space to identify coordinates of target and destroy them.";
			break;
		case 9:
			infoStage.text = "Training the ability to control wind. Blow away all targets to destroy them.";
			break;
		case 10:
			infoStage.text = "Training the ability to use smoke. Emit smoke to destroy all targets.";
			break;
		}
		
		au.PlayOneShot(listAudio[0], 1);
	}
	
	// ===== BUTTON YOU WILL AWESOME =====
	public void StartGame() {
		if (global.GetComponent<GlobalControl>().IDPlantTraining != 48) {
			sceneWantGo = 0;
			Invoke("LoadOtherScene", 0.5f);
			// The stored stage is the 1-based value from listIDStage, not the button index that
			// LoadStageCard received.
			global.GetComponent<GlobalControl>().IDTrainingStage = listIDStage[global.GetComponent<GlobalControl>().IDPlantTraining];
			au.PlayOneShot(listAudio[0], 1);
		} else {
			// The deny sound plays when no plant is selected.
			au.PlayOneShot(listAudio[2], 1);
		}
	}
	
	// use after call StartGame(), Back()
	private void LoadOtherScene() {
		// sceneWantGo is set before each delayed call, and the delay lets the button sound play
		// before the scene changes.
		switch (sceneWantGo) {
		case 0:
			Application.LoadLevel("Training");
			break;
		case 1:
			Application.LoadLevel("ChoosePlant");
			break;
		}
	}
	
	public void Back() {
		sceneWantGo = 1;
		Invoke("LoadOtherScene", 0.3f);
		au.PlayOneShot(listAudio[1], 1);
	}
}
