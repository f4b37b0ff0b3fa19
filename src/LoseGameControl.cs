/*
 * Runs the lose sequence as a step machine driven from Update through stepLose. LoseGame sets step
 * 1, where the camera pans and zooms toward the new zombie. Three seconds later step 2 fades the
 * main panel to black, then the camera jumps to a fixed view. Two seconds after that, UnblurPanel
 * shows the lose board and step 3 fades back in and opens the door. KeepDoorOpen then starts a
 * timed chain of CreateZombie calls, each spawning a zombie carrying random equipment and updating
 * the lost-items list. Retry reloads a floor scene chosen by the global stage.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoseGameControl : MonoBehaviour {
	public GameObject loseBoard;
	GameObject camera;
	private GameObject global;
	float timeColor;
	private int stepLose;
	private bool cameraMoveUp; 
	private GameObject door;
	/// <summary>
	/// The seven equipment arrays are parallel, indexed by the same equipment type.
	/// </summary>
	public Sprite[] listSpriteEquip = new Sprite[7];
	public Text[] listTextCount = new Text[7];
	public int[] listCountEquip = new int[7];
	public string[] listNameEquip = new string[7];
	public Image[] listImageLost = new Image[7];
	private int lostHomeware,countHomeware;
	public GameObject zombiePrefab;
	private GameObject zombie;
	private	bool zombieBlur;
	private float timeColorZombie;
	public GameObject iconAward;
	public GameObject darkLose;
	/// <summary>
	/// Camera and global must be found before LoseGame runs, because LoseGame reads the camera's
	/// DragCameraControl.
	/// </summary>
	void Start () {
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		global = GameObject.FindGameObjectWithTag("Global");
		door = GameObject.Find("Door1");
		GameObject groupPot = GameObject.FindGameObjectWithTag("GroupPot");
		Destroy(groupPot);
		LoseGame();
		GetComponent<CanvasControl>().sceneWantLoad = 1;
	}
	void Update () {
		if(zombieBlur)
		{
			timeColorZombie += Time.deltaTime;
			foreach(SpriteRenderer spr in zombie.GetComponentsInChildren<SpriteRenderer>()) 
			{
				// Alpha grows with timeColorZombie, so the newest zombie fades in.
				spr.color = new Color(spr.color.r,spr.color.g,spr.color.b,1 * timeColorZombie);
			}
			if(timeColorZombie > 1)
			{
				zombieBlur = false;
			}
		}
		if(stepLose == 0)
		{}
		else if(stepLose == 1)
		{
			// Speed is three times the horizontal gap, so the pan eases out. A negative gap, with
			// the camera left of the target, turns left into right.
			camera.transform.Translate(Vector2.left * Time.deltaTime * (camera.transform.position.x - camera.GetComponent<DragCameraControl>().posNewZombie.transform.position.x) * 3);
			if(cameraMoveUp)
			{
				// The gap is taken as absolute because the direction was fixed once in LoseGame by
				// cameraMoveUp.
				camera.transform.Translate(Vector2.up * Time.deltaTime * Mathf.Abs(camera.transform.position.y - camera.GetComponent<DragCameraControl>().posNewZombie.transform.position.y) * 3);
			}
			else
			{
				camera.transform.Translate(Vector2.down * Time.deltaTime * Mathf.Abs(camera.transform.position.y - camera.GetComponent<DragCameraControl>().posNewZombie.transform.position.y) * 3);
			}
			camera.GetComponent<Camera>().orthographicSize -= Time.deltaTime * Mathf.Abs(camera.GetComponent<Camera>().orthographicSize - 1.5f);
		}
		else if(stepLose == 2)
		{
			// Alpha rises two units per second, so the panel is black after about half a second.
			timeColor += Time.deltaTime * 2;
			GetComponent<CanvasControl>().mainPanel.GetComponent<Image>().color = new Color(0,0,0,timeColor);
			if(timeColor >= 1)
			{
				Invoke("UnblurPanel",2);
				camera.GetComponent<DragCameraControl>().cameraOn = 2;
				camera.transform.position = new Vector3 (-5.9f,-17.6f,-10);
				camera.GetComponent<Camera>().orthographicSize = 2.18f;
				// Step 0 stops the fade, leaving timeColor at 1 or a little above for step 3 to
				// count down from.
				stepLose = 0;
				Destroy(GetComponent<CanvasControl>().portal);
			}
		}
		else if (stepLose == 3)
		{
			// This reverses the step 2 fade, starting from whatever value step 2 left behind.
			timeColor -= Time.deltaTime * 2;
			GetComponent<CanvasControl>().mainPanel.GetComponent<Image>().color = new Color(0,0,0,timeColor);
			if(timeColor <= 0)
			{
				GetComponent<AudioSource>().clip = GetComponent<CanvasControl>().listAudioControl[12];
				GetComponent<AudioSource>().Play();
				door.GetComponent<Animator>().SetBool("Opening",true);
				Invoke("KeepDoorOpen",0.7f);
				GetComponent<CanvasControl>().mainPanel.SetActive(false);
				stepLose = 0;
			}
		}
	}
	void KeepDoorOpen()
	{
		door.GetComponent<Animator>().speed = 0;
		// The integer overload excludes its upper bound, so between five and nine zombies come
		// out.
		lostHomeware = Random.Range(5,10); 
		if(countHomeware < lostHomeware)
		{
			CreateZombie();
		}
	}
	void CreateZombie()
	{
		if(countHomeware < lostHomeware)
		{
			zombie = Instantiate(zombiePrefab,new Vector2(door.transform.position.x + 3,door.transform.position.y - 0.5f),Quaternion.identity) as GameObject;
			zombieBlur = true;
			// Starting at -1 keeps the zombie invisible for one second and fully opaque after two,
			// when Update stops fading it.
			timeColorZombie = -1;
			int indexSpriteEquip = Random.Range(0,7);
			zombie.GetComponent<ZombiesControl>().toilet.SetActive(true);
			zombie.GetComponent<ZombiesControl>().toilet.GetComponent<SpriteRenderer>().sprite = listSpriteEquip[indexSpriteEquip];
			if(indexSpriteEquip == 0)
			{
				foreach(SpriteRenderer spToilet in zombie.GetComponent<ZombiesControl>().toilet.GetComponentsInChildren<SpriteRenderer>())
				{
					spToilet.enabled = true;
				}
			}
			else if(indexSpriteEquip == 3)
			{
				zombie.GetComponent<ZombiesControl>().toilet.transform.rotation = Quaternion.identity;
			}
			listCountEquip[indexSpriteEquip]++;
			UpdateViewLostHomeWare();
			zombie.GetComponent<ZombiesControl>().boxCol.SetActive(false);
			zombie.GetComponent<Animator>().SetBool("BringToilet",true);
			zombie.GetComponent<Animator>().speed = Random.Range(0.7f,1.2f);
			// Each spawn schedules the next one seven or eight seconds later. The call after the
			// last zombie takes the else branch, which runs the award check.
			Invoke("CreateZombie",Random.Range(7,9));
			// ZombieMove acts on the zombie field, which the next spawn overwrites.
			Invoke("ZombieMove",1);
			countHomeware++;
		}
		else
		{
			for(int i = 0; i < 7; i++)
			{
				// Each equipment type lost three or more times plays the sound and adds one award.
				if(listCountEquip[i]>= 3)
				{
					iconAward.SetActive(true);
					GetComponent<AudioSource>().PlayOneShot(GetComponent<CanvasControl>().listAudioControl[4],1);
					global.GetComponent<GlobalControl>().award++;
				}
			}
		}
	}
	void UpdateViewLostHomeWare()
	{
		// firstCheck packs the lost types into consecutive slots in type order. With counts
		// {0,2,1,0,…}, slot 0 shows the type-1 item with an "s" added and slot 1 shows "1" and the
		// type-2 name.
		int firstCheck = 0;
		
		for(int i = 0; i < 7; i++)
		{
			if(listCountEquip[i] > 1)
			{
				listTextCount[firstCheck].text = listCountEquip[i] + " " + listNameEquip[i] + "s";
				
				listImageLost[firstCheck].sprite = listSpriteEquip[i];
				listImageLost[firstCheck].color = new Color(1,1,1,1);
				
				firstCheck++;
			}
			else if(listCountEquip[i] == 1)
			{
				listTextCount[firstCheck].text = listCountEquip[i] + " " + listNameEquip[i];
				
				listImageLost[firstCheck].sprite = listSpriteEquip[i];
				listImageLost[firstCheck].color = new Color(1,1,1,1);
				
				firstCheck++;
			}
		}
	}
	
	void ZombieMove()
	{
		zombie.transform.position = new Vector2(door.transform.position.x,zombie.transform.position.y);
	}
	public void LoseGame () {
		GetComponent<CanvasControl>().mainPanel.SetActive(true);
		// Vertical pan direction is decided here, once, for the whole of step 1.
		if(camera.GetComponent<DragCameraControl>().posNewZombie.transform.position.y > camera.transform.position.y)
		{
			cameraMoveUp = true;
		}else
		{
			cameraMoveUp = false;
		}
		stepLose = 1;
		// Step 1 runs for three seconds before the fade starts.
		Invoke("BlurPanel",3);
	}
	void BlurPanel()
	{
		stepLose = 2;
	}
	void UnblurPanel()
	{
		loseBoard.SetActive(true);
		// GameObject.Find only returns active objects.
		GameObject myPlant = GameObject.Find("CanvasStage/MyPlant");
		myPlant.SetActive(false);
		GameObject panelMyFruit = GameObject.Find("CanvasStage/PanelMyFruit");
		panelMyFruit.SetActive(false);
		GameObject menu = GameObject.Find("CanvasStage/Menu");
		menu.SetActive(false);
		GameObject waterBar = GameObject.Find("CanvasStage/WaterBar");
		waterBar.SetActive(false);
		darkLose.SetActive(true);
		stepLose = 3;
	}
	public void Retry()
	{
		// The short delay lets the click sound start before the scene changes.
		Invoke("DelayRetry",0.3f);
		GetComponent<AudioSource>().PlayOneShot(GetComponent<CanvasControl>().listAudioControl[0],1);
	}
	void DelayRetry()
	{
		// A mainStage above 6 loads the three-floor scene, 2 to 6 loads two floors, and anything
		// lower loads one floor.
		if(global.GetComponent<GlobalControl>().mainStage > 6)
		{
			Application.LoadLevel("MainStage3Floor");
		}else if(global.GetComponent<GlobalControl>().mainStage > 1)
		{
			Application.LoadLevel("MainStage2Floor");
		}else
		{
			Application.LoadLevel("MainStage1Floor");
		}
	}
}
