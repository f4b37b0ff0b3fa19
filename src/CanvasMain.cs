/*
 * Runs the main menu: a splash screen that fades out, a repeating parade of characters crossing
 * the screen with a cycling sky tint, and the menu buttons. Start schedules OffLogo at 3 s.
 * OffLogo starts the fade handled in Update and, one second later, the first CreateChar.
 * CreateChar then reschedules itself every 8 s, alternating sides through goRight and advancing
 * the tint each time. Button handlers play a click and defer the scene change by 0.3 s through
 * sceneWantLoad and DelayLoadScene.
 */
using UnityEngine;
using UnityEngine.UI;

// just use in main scene
public class CanvasMain : MonoBehaviour {
	// 2 pos will create plant who move cross screen. goRight = -1: for create plant in posCreateCharA
	// goRight = 1: for create plant in posCreateCharB
	public GameObject posCreateCharA, posCreateCharB;
	/// <summary>
	/// Spawn side for the next CreateChar: -1 uses posCreateCharA and 1 uses posCreateCharB. With
	/// 0, the value until OffLogo runs, nothing is spawned.
	/// </summary>
	public int goRight = 0;
	public Image[] splashScreen; //0: background of splash screen. 1: developer 
	private bool blurLogo = false;
	private float timeColor = 0;
	
	public GameObject[] listChar = new GameObject[6]; // 4 plant + 1 old zombie + 1 young zombie
	
	public GameObject groupSky;
	public GameObject tree;
	public GameObject mud;
	/// <summary>
	/// Holds the palette the next changeHour call will apply, not the one on screen. Starting from
	/// 2, the cycle applies white, then the yellow-green tint, then the dark tint, and repeats.
	/// </summary>
	public int hour; // 0 - morning, 1 - mid-night, 2 - noon
	
	public AudioClip click;
	public AudioClip unClick;
	public AudioClip appearLogo;
	
	/// <summary>
	/// Stays at its default 0 until a button sets it.
	/// </summary>
	private int sceneWantLoad; // 0: loadLevel("ChoosePlant"). 1: loadLevel("IntroGame"). 2: quit
	
	private GameObject global;
	public GameObject logoGame;
	public GameObject groupButton;
	public Text textMusic;
	
	
	private int countButtonSavePress;
	private AudioClip soundTrack;
	
	// Use this for initialization
	void Start () {
		global = GameObject.FindGameObjectWithTag ("Global");
		
		Invoke("OffLogo", 3);
		hour = 2;
		
		
		OnOffSplashScreen(true);

		
		soundTrack = GetComponent<AudioSource>().clip;
		// The soundtrack is kept in soundTrack so that ChangeMusic can restore it after the clip
		// is cleared here. The label names the action the button will take.
		if (!global.GetComponent<GlobalControl>().musicOn) {
			GetComponent<AudioSource>().clip = null;
			textMusic.text = "MUSIC ON";
		}
		
		countButtonSavePress = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (blurLogo) {
			// timeColor starts at 1 in OffLogo, so both splash images fade to transparent over
			// about one second.
			timeColor -= Time.deltaTime;
			for (int i = 0; i < 2; i++) {
				splashScreen[i].color = new Color(1, 1, 1, timeColor);
			}
			
			// When the fade completes, the splash hides, the logo and buttons appear and the music
			// source is enabled, so the music starts only after the splash.
			if (timeColor < 0) {
				OnOffSplashScreen(false);
				logoGame.SetActive(true);
				groupButton.SetActive(true);
				GetComponent<AudioSource>().enabled = true;
				groupButton.GetComponent<AudioSource>().PlayOneShot(appearLogo, 1);
				blurLogo = false;
			}
		}
	}
	// turn the splash screen on off:
	private void OnOffSplashScreen(bool On) {
		for (int i = 0; i < 2; i++) {
			splashScreen[i].gameObject.SetActive(On);
		}
	}
	
	private void CreateChar() {
		if (goRight == -1) {
			GameObject playerPrefabA = Instantiate(listChar[0], posCreateCharA.transform.position, Quaternion.identity) as GameObject;
			playerPrefabA.GetComponent<MainCharControl>().isLookingRight = true;
			playerPrefabA.GetComponent<AudioSource>().enabled = false;
			
			
			
			// Random.Range with ints excludes the upper bound, so the companion is one of
			// listChar[1] to listChar[4].
			int randomID = Random.Range(1, 5);
			// The companion stands one unit behind the player on the spawn side, with x scale -1
			// on side A and 1 on side B.
			GameObject charPrefabB = Instantiate(listChar[randomID], new Vector2(posCreateCharA.transform.position.x - 1, posCreateCharA.transform.position.y), Quaternion.identity) as GameObject;
			charPrefabB.transform.localScale = new Vector2(-1, 1);
			// Only companions that carry OldZombieControl have it switched off for the parade.
			if (charPrefabB.GetComponent<OldZombieControl>() != null) {
				charPrefabB.GetComponent<OldZombieControl>().enabled = false;
			}
			

		} else if (goRight == 1) {
			GameObject playerPrefabB = Instantiate(listChar[0], posCreateCharB.transform.position, Quaternion.identity) as GameObject;
			playerPrefabB.GetComponent<MainCharControl>().isLookingRight = false;
			playerPrefabB.GetComponent<AudioSource>().enabled = false;

			
			int randomID = Random.Range(1, 5);
			GameObject charPrefabB = Instantiate(listChar[randomID], new Vector2(posCreateCharB.transform.position.x + 1, posCreateCharB.transform.position.y), Quaternion.identity) as GameObject;
			charPrefabB.transform.localScale = new Vector2(1, 1);
			if (charPrefabB.GetComponent<OldZombieControl>() != null) {
				charPrefabB.GetComponent<OldZombieControl>().enabled = false;
			}
		}
		// Flipping the sign alternates the sides 1, -1, 1 and so on, and the 8 s reinvoke keeps
		// the parade going while the scene is open.
		goRight = -goRight;
		Invoke("CreateChar", 8);
		changeHour();
	}
	
	private void OffLogo() {
		timeColor = 1;
		blurLogo = true;
		goRight = 1;
		Invoke("CreateChar", 1);
	}
	
	private void changeHour() {
		switch (hour) {
		case 0:
			foreach (SpriteRenderer sp in groupSky.GetComponentsInChildren<SpriteRenderer>()) {
				sp.color = new Color(0.95f, 1f, 0.7f);
			}
			tree.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0);
			mud.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0.8f);
			hour = 1;
			break;
		case 1:
			foreach (SpriteRenderer sp in groupSky.GetComponentsInChildren<SpriteRenderer>()) {
				sp.color = new Color(0.1f, 0.15f, 0.25f);
			}
			tree.GetComponent<SpriteRenderer>().color = new Color(0.25f, 0.25f, 0.25f);
			mud.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
			hour = 2;
			break;
		case 2:
			foreach (SpriteRenderer sp in groupSky.GetComponentsInChildren<SpriteRenderer>()) {
				sp.color = new Color(1, 1, 1);
			}
			tree.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
			mud.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
			hour = 0;
			break;
		}
	}
	
	
	
	// // ========================
	// // button function:
	// // ========================
	public void StartGame() {
		groupButton.GetComponent<AudioSource>().PlayOneShot(click, 1);
		Invoke("DelayLoadScene", 0.3f);
		
		// Players below tutorial step 5, or at main stage 41, go to the intro scene, which shows
		// the story or the ending. Everyone else goes straight to plant selection.
		if (global.GetComponent<GlobalControl>().IDTutorial < 5 || global.GetComponent<GlobalControl>().mainStage == 41) {
			sceneWantLoad = 1;
		} else {
			sceneWantLoad = 0;
		}
	}
	
	public void ChangeMusic() {
		groupButton.GetComponent<AudioSource>().PlayOneShot(click, 1);
		if (global.GetComponent<GlobalControl>().musicOn) {
			global.GetComponent<GlobalControl>().musicOn = false;
			GetComponent<AudioSource>().enabled = false;
			textMusic.text = "MUSIC ON";
		} else {
			global.GetComponent<GlobalControl>().musicOn = true;
			GetComponent<AudioSource>().clip = soundTrack;
			GetComponent<AudioSource>().enabled = true;
			textMusic.text = "MUSIC OFF";
		}
	}
	
	public void LoadAbout() {
		groupButton.GetComponent<AudioSource>().PlayOneShot(unClick, 1);
	}
	
	public void Exit() {
		// Data is saved before the quit is scheduled.
		global.GetComponent<WriteJson>().SaveData();
		
		groupButton.GetComponent<AudioSource>().PlayOneShot(click, 1);
		Invoke("DelayLoadScene", 0.3f);
		sceneWantLoad = 2;
	}
	
	// == BUTTON QUIT WANT TO LOAD LEVEL == //
	void DelayLoadScene() {
		switch (sceneWantLoad) {
		case 0:
			Application.LoadLevel("ChoosePlant");
			break;
		case 2:
			Application.Quit();
			break;
		case 1:
			Application.LoadLevel("IntroGame");
			break;
		}
	}
	public void ButtonDeleteSave() {
		Debug.Log(countButtonSavePress);
		// Presses accumulate for the whole scene, so the fifth press and every press after it
		// deletes the save.
		countButtonSavePress++;
		if (countButtonSavePress >= 5) {
			global.GetComponent<WriteJson>().DeleteSave();
		}
	}
}
