using UnityEngine;

/// <summary>
/// On the object tagged Portal: brings the stage's zombies, the line-up the hub previews, one by
/// one while it is enabled, as the portal's children. A kind seen for the first time is
/// introduced, and the stage is won once every zombie of it is gone, unless one got into the
/// house first (LoseStage enables LoseGameControl).
/// </summary>
public class CreateZombie : MonoBehaviour {
	public GameObject[] listZombiePrefab = new GameObject[18];
	public float timeFirstZombie = 10;
	public float timeBetweenZombie = 12;

	private GameObject global;
	private GameObject canvas;
	private int[] listZombie;
	private int countCreated;
	private float timeNext;
	private bool won;

	void Start () {
		global = GameObject.FindGameObjectWithTag ("Global");
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
		listZombie = BackGroundChoosePlantControl.CreateZombieControl (global.GetComponent<GlobalControl> ().mainStage);
		timeNext = timeFirstZombie;
	}

	// Update runs only while enabled, so the tutorial can hold the zombies back.
	void Update () {
		if (countCreated < listZombie.Length) {
			timeNext -= Time.deltaTime;
			if (timeNext <= 0) {
				NewZombie (listZombie [countCreated]);
				countCreated++;
				timeNext = timeBetweenZombie;
			}
		} else if (!won && !canvas.GetComponent<LoseGameControl> ().enabled) {
			foreach (ZombiesControl zombie in GetComponentsInChildren<ZombiesControl> ()) {
				if (!zombie.isDied) {
					return;
				}
			}
			won = true;
			canvas.GetComponent<CanvasControl> ().WinStage ();
		}
	}

	void NewZombie (int kind) {
		GameObject zombie = Instantiate (listZombiePrefab [kind], transform.position, Quaternion.identity);
		zombie.transform.SetParent (transform);
		canvas.GetComponent<CanvasControl> ().isIntroducingZombie = false;
		// zombieUnlock counts the kinds met so far; they come in order, so kind k needs k + 1
		if (kind >= global.GetComponent<GlobalControl> ().zombieUnlock) {
			global.GetComponent<GlobalControl> ().zombieUnlock = kind + 1;
			canvas.GetComponent<CanvasControl> ().isIntroducingZombie = true;
			canvas.GetComponent<CanvasControl> ().LoadIntroZombie ();
			canvas.GetComponent<CanvasControl> ().iconZombieAppear.SetActive (true);
			canvas.GetComponent<CanvasControl> ().Invoke ("OffIconZombieAppear", 8f);
		}
	}
}
