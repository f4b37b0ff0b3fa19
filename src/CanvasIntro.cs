/*
 * Plays the intro scene as a timed cutscene, or, when the stored main stage is 41 or higher, shows
 * an ending screen instead. Start picks the branch. In the intro, Invoke chains fire each step:
 * captions at 0, 18 and 30 seconds, the camera drop at 5, and the cut and zoom at 30 and 33.5.
 * Update moves the camera according to cameraControl, which those steps set. An animation event on
 * the player continues the chain through PlayerShowItem up to the battle prompt. StartTutorial
 * leads to DelayStart, which loads plant selection or quits depending on whether the Global object
 * still exists.
 */
using UnityEngine;
using UnityEngine.UI;

// ========================
// ONLY USE IN INTRO SCENE
// ========================

public class CanvasIntro : MonoBehaviour {
	private GameObject camera;
	public GameObject player;
	private GameObject global;
	
	
	/// <summary>
	/// Camera motion mode read by Update each frame. Modes 1 and 3 reset themselves to 0 at their
	/// limit, while mode 2 keeps easing for as long as it is set.
	/// </summary>
	private int cameraControl = 0; // 0: nothing ; 1: move down ; 2: move and zoom in ; 3: move right
	public GameObject spark;
	public GameObject groupItem;
	public GameObject zombiePrefab1;
	public GameObject zombiePrefab2;
	public GameObject introText;
	
	public GameObject mainText;
	public GameObject button;
	public AudioClip soundClick;
	
	// for second intro screen: PLANT GARDEN
	public AudioClip gardenClip;
	public GameObject fireworks;
	public Text time;
	public GameObject endBoard;
	public GameObject groupHead;
	
	
	// Use this for initialization
	void Start () {
		// detect MainCamera and Player object
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		player = GameObject.FindGameObjectWithTag("Player");
		global = GameObject.FindGameObjectWithTag("Global");
		
		
		// Stages below 41 play the story intro; any later stage shows the ending board.
		if (global.GetComponent<GlobalControl>().mainStage < 41) {
			// set first appeared camera field of view
			camera.GetComponent<Camera>().fieldOfView = 40;
			// and position
			camera.transform.position = new Vector3(-11, -12.5f, -10);
			player.GetComponent<AudioSource>().enabled = false;
			
			player.GetComponent<MainCharControl>().leftShoes.SetActive(false);
			player.GetComponent<MainCharControl>().rightShoes.SetActive(false);
			player.GetComponent<MainCharControl>().leftGloves.SetActive(false);
			player.GetComponent<MainCharControl>().rightGloves.SetActive(false);
			
			player.GetComponent<MainCharControl>().glasses.SetActive(false);
			player.GetComponent<MainCharControl>().hat.SetActive(false);
			
			

			introText.SetActive(true);
			introText.GetComponent<Text>().text = "YEAR 2069\n...";
			// Every Invoke delay counts from Start, so these steps overlap: the camera starts
			// descending at 5 s, the caption hides at 7 s and the second caption appears at 18 s.
			Invoke("OffIntroText", 7);
			Invoke("CameraMoveDown", 5);
			Invoke("ShowText1", 18);
		} else {
			camera.GetComponent<Camera>().fieldOfView = 60;
			camera.transform.position = new Vector3(-1.5f, -16.4f, -10);
			// destroy all zombie in this scene
			GameObject zombieAll = GameObject.Find("GroupZombie");
			Destroy(zombieAll);
			
			player.transform.position = new Vector2(-5.9f, -17.9f);
			player.GetComponent<MainCharControl>().speed = 0;
			GameObject fireworksPrefab = Instantiate(fireworks, player.transform.position, Quaternion.identity) as GameObject;
			fireworksPrefab.GetComponent<Transform>().Rotate(new Vector2(270, 0));
			
			groupHead.SetActive(true);
			button.GetComponentInChildren<Text>().text = "Share Now";
			button.GetComponent<Button>().enabled = true;
			button.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			
			
			endBoard.SetActive(true);
			// timeRemaining is read as seconds. For 7530, dividing by 3600 and truncating gives 2
			// hours, and 7530 % 3600 = 330 divided by 60 and truncated gives 5 minutes.
			time.text = "Time: \n" + (int)(global.GetComponent<GlobalControl>().timeRemaining / 3600) + " hours " + (int)(global.GetComponent<GlobalControl>().timeRemaining % 3600 / 60) + " minutes";
			// Destroy takes effect after the current frame, so the GlobalControl read below still
			// works. Later the destroyed object compares equal to null, which stops the text
			// scroll in Update and makes DelayStart quit.
			Destroy(global);
			GetComponent<AudioSource>().clip = gardenClip;
			GetComponent<AudioSource>().Play();
		}
		
		
		
		// With music off the clip is cleared, so the scene's AudioSource has nothing to play.
		if (!global.GetComponent<GlobalControl>().musicOn) {
			GetComponent<AudioSource>().clip = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (cameraControl == 1) { // move down
			// At one unit per second from the starting height of -12.5, the camera passes -17
			// after about 4.5 seconds.
			camera.transform.Translate(Vector2.down * Time.deltaTime);
			if (camera.transform.position.y < -17) {
				cameraControl = 0;
			}
		} else if (cameraControl == 2) { // move and zoom in
			// Each frame moves a deltaTime fraction of the remaining distance to (-3.9, -16.9),
			// and closes the same fraction of the gap between the field of view and 45, so the
			// motion eases out. From x = 5 at deltaTime 0.02, the first step is 0.178 left.
			// Translate uses the camera's own axes.
			camera.transform.Translate(Vector2.left * Time.deltaTime * (camera.transform.position.x - (-3.9f)) );
			camera.transform.Translate(Vector2.down * Time.deltaTime * (camera.transform.position.y - (-16.9f)) );
			camera.GetComponent<Camera>().fieldOfView -= Time.deltaTime * (camera.GetComponent<Camera>().fieldOfView - 45);
		} else if (cameraControl == 3) { // move right
			camera.transform.Translate(Vector2.right * Time.deltaTime * 3);
			if (camera.transform.position.x > 5.5f) {
				cameraControl = 0;
			}
		}
		// Only the intro branch keeps Global alive, so only there does the main text scroll
		// upward.
		if (global != null) {
			mainText.transform.Translate(Vector2.up * Time.deltaTime * 40);
		}
	}

	void CameraMoveDown() {
		cameraControl = 1;
		// Fires 25 s after the descent starts, which is 30 s into the scene.
		Invoke("ChangeCamera", 25);
	}
	void ChangeCamera() {
		// The cut jumps to a wider view to the right (field of view 65), which the zoom mode later
		// eases toward (-3.9, -16.9) and 45.
		camera.transform.position = new Vector3(5, -16, -10);
		camera.GetComponent<Camera>().fieldOfView = 65;
		player.GetComponent<Animator>().SetBool("Scare", true);
		player.GetComponent<MainCharControl>().speed = -1.5f;
		
		Invoke("CameraZoomIn", 3.5f);
		
		introText.SetActive(true);
		introText.GetComponent<Text>().text = "HOW TO PROTECT\nYOUR HOUSE?";
		Invoke("OffIntroText", 7);
	}
	void CameraZoomIn() {
		cameraControl = 2;
	}
	
	// call by animation. the scene intro 2: Plant's Garden. In animation has event in turn that function
	public void PlayerShowItem() {
		// From here the chain runs 1 s to the spark and items, 3 s more to the camera pan, and 5 s
		// more to the battle prompt.
		Invoke("DelayShowItem", 1);
	}
	
	void DelayShowItem() {
		Instantiate(spark, new Vector2(player.transform.position.x, player.transform.position.y + 1), Quaternion.identity);
		Instantiate(groupItem, new Vector2(player.transform.position.x, player.transform.position.y + 0.5f), Quaternion.identity);
		Invoke("CameraMoveRight", 3);
	}
	
	void CameraMoveRight() {
		cameraControl = 3;
		
		// Both zombies are placed near x 5.5, where the pan stops. They are held idle with speed 0
		// and given solid colliders, and random animator speeds keep them out of step.
		GameObject zombieRight = Instantiate(zombiePrefab2, new Vector2(5.5f, -17.3f), Quaternion.identity) as GameObject;
		zombieRight.GetComponent<Animator>().SetBool("Idle", true);
		zombieRight.GetComponent<Animator>().speed = Random.Range(0.7f, 1.2f);
		zombieRight.GetComponent<ZombiesControl>().speed = 0;
		zombieRight.GetComponentInChildren<BoxCollider2D>().isTrigger = false;
		
		GameObject zombieSmallLeft = Instantiate(zombiePrefab1, new Vector2(4.9f, -17.3f), Quaternion.identity) as GameObject;
		zombieSmallLeft.GetComponent<Animator>().SetBool("Idle", true);
		zombieSmallLeft.GetComponent<Animator>().speed = Random.Range(0.7f, 1.2f);
		zombieSmallLeft.GetComponent<ZombiesControl>().speed = 0;
		zombieSmallLeft.GetComponentInChildren<BoxCollider2D>().isTrigger = false;
		zombieSmallLeft.GetComponent<ZombiesControl>().toilet = null;
		

		
		Invoke("ShowText2", 5);
	}
	
	// viet chu xuat hien
	void ShowText1() {
		introText.SetActive(true);
		introText.GetComponent<Text>().text = "ALL HOUSES ARE\nBEING ATTACKED";
		Invoke("OffIntroText", 7);
	}
	void ShowText2() {
		introText.SetActive(true);
		introText.GetComponent<Text>().text = "ARE YOU READY\nFOR BATTLE?";
		
		// Enabling the button and making its image opaque is what lets the player leave the intro.
		button.GetComponent<Button>().enabled = true;
		button.GetComponent<Image>().color = new Color(1, 1, 1, 1);
	}
	
	public void StartTutorial() {
		// The 0.3 s delay lets the click sound start before the scene changes.
		Invoke("DelayStart", 0.3f);
		GetComponent<AudioSource>().PlayOneShot(soundClick, 1);
	}
	void DelayStart() {
		// Global is destroyed in the ending branch, so there this quits the application instead of
		// loading a scene.
		if (global != null) {
			Application.LoadLevel("ChoosePlant");
		} else {
			Application.Quit();
		}
	}
	
	void OffIntroText() {
		introText.SetActive(false);
	}
}
