/*
 * Drives one pot in the play area. When the player is in plant-picking mode, a tap picks this pot
 * as the planting spot. Otherwise a tap selects the pot and shows its icons: cancel and run
 * always, plus dig and water when something is planted. The icons call Run, Water, Dig and
 * CancelPick, which set the matching picking flag on the player's MainCharControl and send the
 * player off. When the player enters the trigger of the pot tagged "ChosenPot", the pot passes the
 * action on by message. CreatePlant and UpgradeStar manage the plant that grows in the pot.
 */
using UnityEngine;

public class PotsControl : MonoBehaviour {
	public int curFloor;
	/// <summary>
	/// Set by CreatePlant and cleared when the plant is destroyed; it decides whether a seed can go
	/// in and whether the dig and water icons appear.
	/// </summary>
	public bool planted;
	/// <summary>
	/// Separates land pots, which take training plants, from the other pots.
	/// </summary>
	public bool isLand;
	public GameObject player;
	GameObject canvas;
	GameObject global;
	GameObject potChosen;
	//Label
	public GameObject IconCancel;
	public GameObject IconRun;
	public GameObject IconDig;
	public GameObject IconWater;
	public GameObject Seeds;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
		global = GameObject.FindGameObjectWithTag ("Global");
	}

	public void ChoosePot(){
		// Taps do nothing while the player is scared.
		if (player.GetComponent <MainCharControl> ().scared == false) {
			// finishChoosePot guards against a second pot being picked for the same seed.
			if (player.GetComponent<MainCharControl> ().pickingPlant == true && planted == false && player.GetComponent<MainCharControl> ().finishChoosePot == false) {
				//Change pot for training plant player
				if(canvas.GetComponent<CanvasControl>().STTIsPicking >= 27 && canvas.GetComponent<CanvasControl>().STTIsPicking <= 31){
					if(isLand == true){
						ChooseDone ();
						player.GetComponent<MainCharControl> ().finishChoosePot = true;
						gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = false;
						//Play audio done
						canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[4], 0.5F);
					} else {
						//Play audio blocked
						canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[2], 1.0F);
					}
				}else{
					if(isLand == false){
						ChooseDone ();
						player.GetComponent<MainCharControl> ().finishChoosePot = true;
						gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = false;
						//Play audio done
						canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[4], 0.5F);
					} else {
						//Play audio blocked
						canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[2], 1.0F);
					}
				}
			} else if (player.GetComponent<MainCharControl> ().pickingPlant == false && player.GetComponent<MainCharControl> ().pickingWater == false
			           && player.GetComponent<MainCharControl> ().pickingShovel == false && player.GetComponent<MainCharControl> ().pickingRun == false) {
				potChosen = GameObject.FindGameObjectWithTag ("ChosenPot");
				// The previously chosen pot loses its icons and this group's tags are reset before
				// this pot takes the tag.
				if (potChosen != null) {
					potChosen.GetComponent<PotsControl> ().HideButtonFunction ();
					gameObject.GetComponentInParent<PotGroupControl> ().ControlTagGroup ();
				}
				gameObject.tag = "ChosenPot";
				if (planted == true) {
					IconDig.SetActive (true);
					// Water is offered only for a grown plant below its star cap, and only while
					// the canvas water value is above 20.
					if(gameObject.GetComponentInChildren<PlantsControl>().star < gameObject.GetComponentInChildren<PlantsControl>().maxStar
					   && gameObject.GetComponentInChildren<PlantsControl>().growing == false && canvas.GetComponent<CanvasControl>().curWater > 20){
						IconWater.SetActive (true);
					}
				}
				IconCancel.SetActive (true);
				IconRun.SetActive (true);
				IconCancel.GetComponent<Animator> ().enabled = true;
				// The plant and fruit buttons stay hidden while the pot icons are shown;
				// CancelPick and arrival at the pot bring them back.
				canvas.GetComponent<CanvasControl> ().HidePlantButton ();
				canvas.GetComponent<CanvasControl>().HideFruitButton();
				gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = true;
				//Play audio select
				canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[3], 0.5F);
			}
			
		}
	
	}

	/// <summary>
	/// Clears the group's tags and highlights, marks this pot as the destination, and sends the
	/// player walking to it.
	/// </summary>
	void ChooseDone(){
		gameObject.GetComponentInParent <PotGroupControl> ().ControlTagGroup ();
		gameObject.GetComponentInParent <PotGroupControl> ().ControlColorGroup (false);
		gameObject.tag = "ChosenPot";
		player.GetComponent <MainCharControl> ().GoToAction ();
	}
	void OnTriggerEnter2D (Collider2D other) {		
		// Actions fire only at the pot tagged "ChosenPot", so passing other pots on the way does
		// nothing. The checks run in order, so the first picking flag that is set decides the
		// message.
		if (other.CompareTag ("Player") && gameObject.tag == "ChosenPot") {
			if (player.GetComponent <MainCharControl> ().pickingRun == true) {
				// A run ends on arrival: movement stops, the cancel icon closes and the buttons
				// return.
				player.GetComponent <MainCharControl> ().CancelMove ();
				IconCancel.SetActive (false);
				canvas.GetComponent<CanvasControl>().UnhidePlantButton();
				canvas.GetComponent<CanvasControl>().UnhideFruitButton();
			} else if (player.GetComponent<MainCharControl> ().pickingPlant == true) {
				other.SendMessage ("ActivePlant");
			} else if (player.GetComponent<MainCharControl> ().pickingWater == true) {
				other.SendMessage ("ActiveWater");
			} else if (player.GetComponent<MainCharControl> ().pickingShovel == true) {
				other.SendMessage ("ActiveDig");
			}
		}
	}


	public void CreatePlant(int i){
		// i indexes both the group's plant prefabs and the global star caps, so the two lists must
		// line up for the same plant.
		GameObject plantForest = Instantiate (gameObject.GetComponentInParent<PotGroupControl>().ListPlant [i], transform.position, transform.rotation) as GameObject;
		plantForest.transform.SetParent (transform);
		plantForest.GetComponent<PlantsControl> ().maxStar = global.GetComponent<GlobalControl> ().ListStarOfPlant [i];
		planted = true;
		// Clearing pickingPlant ends planting mode once the plant exists.
		player.GetComponent <MainCharControl> ().pickingPlant = false;
		// The seed effect spawns one unit above the pot.
		Instantiate(Seeds,new Vector2(transform.position.x,transform.position.y + 1),transform.rotation);
	}

	public void UpgradeStar(){
		// star is used as the index before it is incremented. At star 0 the plant shows
		// ListStar[0] and gets the level-0 boost, then star becomes 1. ListStar and the plant's
		// two lists each need an entry for every star level.
		gameObject.GetComponentInChildren<PlantsControl> ().starSprite.GetComponent <SpriteRenderer> ().sprite = gameObject.GetComponentInParent<PotGroupControl> ().ListStar [gameObject.GetComponentInChildren <PlantsControl> ().star];
		gameObject.GetComponentInChildren<PlantsControl> ().AddIndexLvUp (gameObject.GetComponentInChildren <PlantsControl> ().star);
		gameObject.GetComponentInChildren<PlantsControl> ().star++;
	}

	public void HideButtonFunction(){
		IconCancel.SetActive (false);
		IconRun.SetActive (false);
		IconDig.SetActive (false);
		IconWater.SetActive (false);
	}
	public void UnhideButtonFunction(){
		IconCancel.SetActive (true);
		IconRun.SetActive (true);
		IconDig.SetActive (true);
		IconWater.SetActive (true);
	}
	//function for label
	public void CancelPick(){
		// Cancelling is refused, with the "no" sound, while the player is moving through a door.
		if (player.GetComponent<MainCharControl> ().movingDoor == false) {
			if (player.GetComponent<MainCharControl> ().pickingRun == true) {
				IconCancel.SetActive (false);
				player.GetComponent<MainCharControl> ().pickingRun = false;
				player.GetComponent<MainCharControl> ().goingToPot = false;
				player.GetComponent<MainCharControl> ().CancelMove ();
				canvas.GetComponent<CanvasControl> ().UnhidePlantButton ();
			} else if (player.GetComponent<MainCharControl> ().pickingWater == true) {
				// For water and dig, a walk in progress is stopped and an action already started
				// is cancelled.
				if (player.GetComponent<MainCharControl> ().goingToPot == true) {
					player.GetComponent<MainCharControl> ().CancelMove ();
				}
				if (player.GetComponent<MainCharControl> ().isWatering == true) {
					player.GetComponent<MainCharControl> ().CancelWater ();
				}
				canvas.GetComponent<CanvasControl> ().UnhidePlantButton ();
				player.GetComponent<MainCharControl> ().pickingWater = false;
				player.GetComponent<MainCharControl> ().goingToPot = false;
				IconCancel.SetActive (false);
			} else if (player.GetComponent<MainCharControl> ().pickingShovel == true) {
				if (player.GetComponent<MainCharControl> ().goingToPot == true) {
					player.GetComponent<MainCharControl> ().CancelMove ();
				}
				if (player.GetComponent<MainCharControl> ().isDigging == true) {
					player.GetComponent<MainCharControl> ().CancelDig ();
				}
				canvas.GetComponent<CanvasControl> ().UnhidePlantButton ();
				player.GetComponent<MainCharControl> ().pickingShovel = false;
				player.GetComponent<MainCharControl> ().goingToPot = false;
				IconCancel.SetActive (false);
			}else {
				HideButtonFunction ();
			}
			// These lines run after every branch, so the buttons return and the group is released
			// whatever was cancelled.
			canvas.GetComponent<CanvasControl> ().UnhidePlantButton ();
			canvas.GetComponent<CanvasControl>().UnhideFruitButton();
			gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = false;
			//Play audio cancel
			canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[1], 1.0F);
		} else {
			//Play audio no
			canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[2], 1.0F);
		}
	}
	/// <summary>
	/// Run, Water and Dig share one pattern: send the player toward the chosen pot, set the single
	/// picking flag that OnTriggerEnter2D acts on, and leave only the animated cancel icon on
	/// screen.
	/// </summary>
	public void Run(){
		player.GetComponent<MainCharControl> ().GoToAction ();
		player.GetComponent<MainCharControl> ().pickingRun = true;
		HideButtonFunction ();
		IconCancel.SetActive (true);
		IconCancel.GetComponent<Animator> ().SetBool ("Start", true);
		canvas.GetComponent<CanvasControl> ().HidePlantButton ();
		gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = false;
		//Play audio choose
		canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[0], 1.0F);
		
	}
	public void Water(){
		player.GetComponent<MainCharControl> ().GoToAction ();
		player.GetComponent<MainCharControl> ().pickingWater = true;
		HideButtonFunction ();
		IconCancel.SetActive (true);
		IconCancel.GetComponent<Animator> ().SetBool ("Start", true);
		canvas.GetComponent<CanvasControl> ().HidePlantButton ();
		gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = false;
		//Play audio choose
		canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[0], 1.0F);
	}
	public void Dig(){
		player.GetComponent<MainCharControl> ().GoToAction ();
		player.GetComponent<MainCharControl> ().pickingShovel = true;
		HideButtonFunction ();
		IconCancel.SetActive (true);
		IconCancel.GetComponent<Animator> ().SetBool ("Start", true);
		canvas.GetComponent<CanvasControl> ().HidePlantButton ();
		gameObject.GetComponentInParent <PotGroupControl> ().potIsChosing = false;
		//Play audio choose
		canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[0], 1.0F);
	}

}
