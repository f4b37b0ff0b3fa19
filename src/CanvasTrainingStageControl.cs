/*
 * Runs one training round for a single plant. Start reads the chosen plant and stage IDs from the
 * Global object's GlobalControl and spawns the pot and plant. LoadContentStage and a stage switch
 * then set the targets, camera, shoot bar, skill and cooldown. Update drives the hold-to-charge
 * power, the cooldown overlays, pot or angle movement, the 100-second timer and the end-of-round
 * count-ups. Buttons call HoldEnter/HoldExit to shoot, UseSkill, PlantMoveUp/Down and the menu
 * methods, while CreateTarget reschedules itself with Invoke until startedGame turns false.
 * AddScore or the timer leads to EndGame, whose Invoke chain reveals score, high score and bonus
 * before RetryGame or NextGame saves the result.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.Linq;
using System;

public class CanvasTrainingStageControl : MonoBehaviour
{

	
	/// <summary>
	/// Found by the "Global" tag in Start. Nearly every method reads the plant ID, stage ID,
	/// tutorial step, music flag and saved lists from its GlobalControl, so Start must run before
	/// any other method here.
	/// </summary>
	private GameObject global;
	public Text highScore;
	public	Text	score;
	/// <summary>
	/// A float so that stage 5 can add fractions of a point each frame; the labels always show it
	/// truncated with (int).
	/// </summary>
	public	float	curScore;
	public int maxScore;
	/// <summary>
	/// Counts down from 100 in Update once startedGame is set; going below zero calls EndGame.
	/// </summary>
	public	float timeRemaining;
	public Text time;
	/// <summary>
	/// Seconds the shoot button has been held, capped near 0.5 by Update. HoldExit turns it into
	/// bullet speed, range or aim and resets it to 0.
	/// </summary>
	public	float	power;
	/// <summary>
	/// Holds the charge for plant 45 and stage 11 instead of applying it to the plant's component,
	/// for other components to read.
	/// </summary>
	public	float	powerIsSaved;

	public	bool	buttonShootIsHolding;

	/// <summary>
	/// 0 and 1 pick which entry of listShootBar is shown; 2 hides the shoot buttons for plants that
	/// attack without charging.
	/// </summary>
	private int kindShootBar;
	public	Image	powerBar;
	public	Transform	posPlantA;
	public GameObject pot;
	/// <summary>
	/// Indexed by IDPlantTraining; the chosen prefab is instantiated as the controlled plant.
	/// </summary>
	public GameObject[] listPlant = new GameObject[48];
	private GameObject plantIsControlling;
	public GameObject layerZombie;
	public bool layerOn;
	/// <summary>
	/// Seconds between shots; the shoot overlay actually takes cooldownAttack + 0.4 seconds to
	/// empty.
	/// </summary>
	public float cooldownAttack;
	public GameObject[] listShootBar = new GameObject[5];		//1 , 2 , 3 , 4 , starShot
	public GameObject	groupButtonShot;
	public	Button	buttonShoot;
	public	GameObject	panel;
	public	bool	isCooldownAttack;
	/// <summary>
	/// Base speed or horizontal range, read from the plant once in Start. HoldExit overwrites the
	/// plant's own value on every shot, so the base must be kept here or the scaling would compound
	/// from shot to shot.
	/// </summary>
	public	int speedBullet;
	/// <summary>
	/// Base vertical range for stage 2 arcs, scaled by power and angle in HoldExit.
	/// </summary>
	public	int angleShot;
	public GameObject box;
	public	bool	isMovingUp;
	public	bool isMovingDown;
	public	bool isMovingRight;
	public	Button Up;
	public	Button	Down;
	public	GameObject[] listBoxEnemy = new GameObject[5];
	public	GameObject	portalTarget;
	/// <summary>
	/// 0 means one spawn point. 1 to 3 picks one of that many lanes 1.5 units apart. 4 or more
	/// spreads spawns randomly across ±3.5 units. Plants that never set it keep 0.
	/// </summary>
	int multiPortal;
	/// <summary>
	/// Seconds between spawns for four-portal, basket and some other stages; the basket stage adds
	/// up to a second either way.
	/// </summary>
	float timeCreateTarget;
	public	GameObject	targetPrefab;
	public	GameObject	basketA;
	public	GameObject	basketB;
	public	GameObject	basketC;
	public	GameObject	targetA;
	public	GameObject targetB;
	public	GameObject	targetC;
	public	GameObject	targetD;
	public	GameObject	targetE;
	public	GameObject	targetF;
	public	GameObject	targetCross;
	public	GameObject BoxTriggerGoDown;
	/// <summary>
	/// 0 and 1 choose one of two camera presets applied at the end of Start. LoadContentStage sets
	/// it per plant, and the stage switch may overwrite it.
	/// </summary>
	public int kindCameraAndScreen;
	public	GameObject startBoard;
	public Image plantImage;
	public	GameObject mainPanel;
	public	bool startedGame;
	public	GameObject endBoard;
	public	Text scoreEndGame;
	public	Text highScoreEndGame;
	/// <summary>
	/// The count-ups start above the values they chase, so Update leaves them idle until the
	/// end-game chain resets each one to 0.
	/// </summary>
	private float scoreUp = 100f;
	private float highScoreUp = 100f;	
	public	Text bonus;
	public	int maxBonus;
	private float bonusUp = 10000f;	
	/// <summary>
	/// Score that finishes each plant's round, indexed by IDPlantTraining; reaching it in AddScore
	/// ends the game before the timer runs out.
	/// </summary>
	private int[] listMaxScore = new int[48]{50,30,60,50,50,25,20,20,40,60,40,35,30,25,50,50,40,40,75,50,50,
		90,0,40,50,50,50,0,50,
		50,0,0,50,50,25,35,60,
		50,30,30,20,20,20,30,35,
		50,30,20};
	/// <summary>
	/// Gold earned this round from the score ratio; bonusCanReceive is only the part above what
	/// this plant has already paid out.
	/// </summary>
	public	int bonusReceivedWhenWin;
	public	int bonusCanReceive;
	/// <summary>
	/// Largest gold reward per plant, indexed by IDPlantTraining; LoadBonusEndGame scales it down
	/// when the score ratio is low.
	/// </summary>
	private int[] listBonus = new int[48]{1000,1500,2000,2000,1000,2000,1000,3000,
		1000,2500,1500,2000,3000,1000,1500,1500,
		1000,1500,2000,2000,1000,2000,0,2000,
		1500,1500,1500,0,1000,2000,
		0,0,1000,2000,1000,1500,2500,
		1000,2000,1000,2500,1500,1500,
		1000,1500,1500,1500,2500};
	public	Image imageSkillA;
	public Image imageSkillB;
	public GameObject[] listImageSkill = new GameObject[15];
	public	Text textSkill;
	/// <summary>
	/// Chosen per plant in LoadContentStage. It selects the skill label and icon there, the effect
	/// in UseSkill, and the entry of listTextPaintedSkill.
	/// </summary>
	private int kindSkill;
	public	Button buttonSkill;
	public	bool isCooldownSkill;
	public	GameObject panelSkill;
	public	GameObject textPaintedSkill;
	/// <summary>
	/// Indexed by kindSkill, which goes up to 18; holds the text that floats up when the skill is
	/// used.
	/// </summary>
	public	string[] listTextPaintedSkill = new string[19];
	/// <summary>
	/// Seconds the skill overlay takes to empty; plants that never set it leave 0.
	/// </summary>
	int timeDelaySkill;
	public	GameObject	quitBoard;
	public	GameObject	menuBoard;
	public	Text textMusicButton;	
	public	Text textQuitBoard;


	/// <summary>
	/// 0 reloads the Training scene and anything else loads ChoosePlantTraining; DelayQuit reads
	/// it.
	/// </summary>
	int sceneWantLoad;
	/// <summary>
	/// Shot elevation from 0 to 1 while attackBound is set. The Up/Down buttons change it and
	/// angleBar shows it; it starts at the top.
	/// </summary>
	float angle = 1f;

	GameObject cam;
	AudioSource au;
	public	AudioClip soundTrack;
	public AudioClip[] listAudio = new AudioClip[5];	//0: audioClick, 1: audioPaint, 2: audioError, 3: audioNumbers , 4: audioEnd
	public AudioClip[] listAudioObject = new AudioClip[14];

	/// <summary>
	/// Set by LoadContentStage for arcing plants. With it, Up/Down change angle instead of moving
	/// the pot, target lanes stack vertically, and the angle board is shown.
	/// </summary>
	private bool attackBound;
	public GameObject angleShotBoard;
	public Image angleBar;
	float speedTarget;
	int maxEnduranceTarget;
	public GameObject thorns;
	public GameObject blackBulletTraining, orangeBulletTraining,brownSmokeBulletTraining,purpleSmokeBulletTraining,
	redSmokeBulletTraining;
	public	int orderInLayer;
	/// <summary>
	/// Number of pots in the basket stage; CopyBox adds maxPlant - 1 copies of the box.
	/// </summary>
	int maxPlant;
	GameObject boxPlantPrefab;
	public GameObject groupTarget;
	public GameObject fishing;
	/// <summary>
	/// Sets the stage-5 enemy count: maxZombie - 1 over the enemy boxes plus one extra.
	/// </summary>
	int maxZombie;
	public GameObject shitZombie, shitBullet , greenLBullet;
	public GameObject defendIcon;
	public GameObject guide;
	public GameObject frame;
	public GameObject tutorial;
	public float speedBasket = 1f;
	public GameObject[] listTargetTutorial = new GameObject[3];
	public Text textTutorial;


	void Start ()
	{	
		// Every later lookup depends on these references, so they are resolved first.
		global = GameObject.FindGameObjectWithTag("Global");
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		au = GetComponent<AudioSource>();

		/*Sound and who on-off button menu*/
		if(global.GetComponent<GlobalControl>().musicOn == true){
			// The button shows the action it will take, so with music on it reads "MUSIC OFF".
			au.clip = soundTrack;
			textMusicButton.text = "MUSIC OFF";
		}
		else
		{
			au.clip = null;
			textMusicButton.text = "MUSIC ON";
		}

		// Both tables are read before anything else because AddScore and LoadBonusEndGame divide
		// by these values.
		maxScore = listMaxScore[global.GetComponent<GlobalControl>().IDPlantTraining];
		maxBonus = listBonus[global.GetComponent<GlobalControl>().IDPlantTraining];
		// Must run before the stage switch below, which reads the fields it sets (maxZombie,
		// maxPlant, speedTarget, attackBound) and may override kindCameraAndScreen and
		// kindShootBar.
		LoadContentStage();
		plantImage.sprite = global.GetComponent<GlobalControl>().ListSpritePlant[global.GetComponent<GlobalControl>().IDPlantTraining];
		curScore = 0;
		score.text = (int)curScore + " / " + maxScore;
		highScore.text = "High Score: " + global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[global.GetComponent<GlobalControl>().IDPlantTraining];



		//spawn plant
		GameObject Pot = (GameObject) Instantiate (pot,posPlantA.position , Quaternion.identity);
		// The pot and plant are both parented to box, so moving box carries them together and
		// CopyBox copies the whole set.
		Pot.transform.SetParent(box.transform);


		GameObject a = (GameObject) Instantiate (listPlant[global.GetComponent<GlobalControl>().IDPlantTraining],posPlantA.position , Quaternion.identity);
		a.transform.SetParent(box.transform);
		// Turns off the plant's growth, its clock and its effect level so it starts ready to
		// fight.
		a.GetComponent<PlantsControl>().growing = false;
		a.GetComponent<PlantsControl>().clock.SetActive(false);
		a.GetComponent<PlantsControl>().lvEffect = 0;
		// Every later plant lookup goes through this reference.
		plantIsControlling = a;

		// Each stage reads its shooting values from the component its plants carry, so any plant
		// assigned to a stage must have that component for GetComponent to return it.
		switch(global.GetComponent<GlobalControl>().IDTrainingStage)
		{
		case 1:
			cooldownAttack = plantIsControlling.GetComponent<AttackForwardControl>().cooldownAttack;
			if(global.GetComponent<GlobalControl>().IDPlantTraining != 46)
			{
				speedBullet = plantIsControlling.GetComponent<AttackForwardControl>().vBullet;
			}
			else
			{
				// For plant 46 the stored base is doubled, so charged shots are twice as fast. A
				// base of 10 becomes 20, and a full charge then gives 20/8 + 20*0.5*3 = 2 + 30 =
				// 32.
				speedBullet = plantIsControlling.GetComponent<AttackForwardControl>().vBullet*2;
			}
			break;
		case 2:
			if(global.GetComponent<GlobalControl>().IDPlantTraining != 42)
			{
				if(global.GetComponent<GlobalControl>().IDPlantTraining != 47)
				{
					cooldownAttack = plantIsControlling.GetComponent<AttackBoundControl>().cooldownAttack;
				}
				else
				{
					// Plant 47's cooldown is forced to 4 both here and on its component, so the
					// button overlay and the real attack stay in step.
					cooldownAttack = 4;
					plantIsControlling.GetComponent<AttackBoundControl>().cooldownAttack = 4;
				}
				// maxX and maxY become the base horizontal and vertical ranges that HoldExit
				// rescales from power and angle.
				speedBullet = plantIsControlling.GetComponent<AttackBoundControl>().maxX;
				angleShot = plantIsControlling.GetComponent<AttackBoundControl>().maxY;
			}
			else
			{
				// Plant 42 carries BananaAttackBoundControl instead and gets the same forced
				// cooldown and base ranges.
				cooldownAttack = 4;
				plantIsControlling.GetComponent<BananaAttackBoundControl>().cooldownAttack = 4;
				speedBullet = plantIsControlling.GetComponent<BananaAttackBoundControl>().maxX;
				angleShot = plantIsControlling.GetComponent<BananaAttackBoundControl>().maxY;
			}
			break;
		case 3:
			// Stages 3, 4 and 9 refuse manual movement in PlantMoveUp/Down, so the arrows are
			// dimmed to half alpha to show it.
			Up.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			Down.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			if(global.GetComponent<GlobalControl>().IDPlantTraining != 39)
			{
			cooldownAttack = plantIsControlling.GetComponent<AttackForwardControl>().cooldownAttack;
			speedBullet = plantIsControlling.GetComponent<AttackForwardControl>().vBullet;
			}
			else
			{
				// Plant 39 arcs, so its base comes from AttackBoundControl.maxX; HoldExit handles
				// it before the stage switch.
				cooldownAttack = plantIsControlling.GetComponent<AttackBoundControl>().cooldownAttack;
				speedBullet = plantIsControlling.GetComponent<AttackBoundControl>().maxX;
			}
			break;
		case 4:
			Up.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			Down.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			// Keeps the box (pot plus plant) as the template for CopyBox. CopyBox runs after 1.5
			// s, when PotAutoMoveUp from LoadContentStage stops lifting, so the copies sit at the
			// raised height.
			boxPlantPrefab = box;
			Invoke("CopyBox",1.5f);
			cooldownAttack = 1;
				break;
		case 5:
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			// For maxZombie 6, i runs from 0 to 4 and uses all five enemy boxes, each with an
			// enemy 2 units above it; maxZombie 3 uses only boxes 0 and 1.
			for(int i = 0; i < maxZombie-1; i++)
			{
				listBoxEnemy[i].SetActive(true);
				GameObject e =  (GameObject) Instantiate(shitZombie , new Vector2(listBoxEnemy[i].transform.position.x,listBoxEnemy[i].transform.position.y + 2) , Quaternion.identity);
				e.transform.SetParent(groupTarget.transform);
			}
			// One more enemy is always placed 1 unit below box 2, whether or not that box was
			// activated.
			GameObject f =  (GameObject) Instantiate(shitZombie ,new Vector2(listBoxEnemy[2].transform.position.x,listBoxEnemy[2].transform.position.y - 1) , Quaternion.identity);
			f.transform.SetParent(groupTarget.transform);
			switch(global.GetComponent<GlobalControl>().IDPlantTraining)
			{
			case 4:
				plantIsControlling.GetComponent<AttackForwardControl>().bulletPrefab = greenLBullet;
				cooldownAttack = plantIsControlling.GetComponent<AttackForwardControl>().cooldownAttack;
				speedBullet = plantIsControlling.GetComponent<AttackForwardControl>().vBullet;
				break;
			case 15 :
				plantIsControlling.GetComponent<Animator>().enabled = true;
				// kindShootBar 2 hides the shoot buttons for this plant.
				kindShootBar = 2;
				break;
			case 14:
				plantIsControlling.GetComponent<CarniFlowerControl>().timeChew = 4;
				// The 5-second cooldown covers the 4 seconds set for chewing.
				cooldownAttack = 5;
				break;
			case 20:
				kindShootBar = 2;
				break;
			case 24:
				plantIsControlling.GetComponent<BambooControl>().cooldownAttack= 3;
				cooldownAttack = 3;
				break;
			case 25:
				kindShootBar = 2;
				GameObject protectB = GameObject.FindGameObjectWithTag("ProtectivePlant");
				// Shrinks the collider of the object tagged ProtectivePlant, which must be active
				// in the scene for the tag lookup to find it.
				protectB.GetComponent<BoxCollider2D>().size = new Vector2(0.7f,0.4f);
				break;
			case 26 : 
				kindShootBar = 2;
				
				break;

			case 28:
				cooldownAttack = 1.5f;
				break;
			case 29:
				kindShootBar = 2;
				plantIsControlling.GetComponent<PotatoControl>().timeHide =3;
				break;
			case 33:
				kindShootBar = 2;
				plantIsControlling.GetComponent<PlantsControl>().isAttacking = false;
				break;
			case 45:
				plantIsControlling.GetComponent<AttackForwardControl>().bulletPrefab = redSmokeBulletTraining;
				cooldownAttack = plantIsControlling.GetComponent<AttackForwardControl>().cooldownAttack;
				break;
			}
			break;
		
		case 6:
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			cooldownAttack = plantIsControlling.GetComponent<AttackDirectionsControl>().cooldownAttack;
			speedBullet = plantIsControlling.GetComponent<AttackDirectionsControl>().vBullet;
			plantIsControlling.GetComponent<PlantsControl>().lvEffect = 5;
			// Overrides the speedTarget from LoadContentStage for every stage-6 plant.
			speedTarget = 0.1f;
			// Slides the pot right at 4 units per second for 1.5 s, 6 units in all; stage 7 uses 1
			// s, or 4 units.
			PotAutoMoveRight(1.5f);
			break;
		case 7:
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			cooldownAttack = plantIsControlling.GetComponent<AttackDirectionsControl>().cooldownAttack;
			speedBullet = plantIsControlling.GetComponent<AttackDirectionsControl>().vBullet;
			PotAutoMoveRight(1);
			break;
		case 8:
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			cooldownAttack = plantIsControlling.GetComponent<AttackCoordinatesControl>().cooldownAttack;
			// Unparenting the spawn point lets HoldExit place it in world space without it
			// following the pot.
			plantIsControlling.GetComponent<AttackCoordinatesControl>().spawnPoint.transform.parent = null;
			plantIsControlling.GetComponent<PlantsControl>().lvEffect = 5;
			break;
		case 9:
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			plantIsControlling.GetComponent<RocketControl>().cooldownAttack = 3;
			cooldownAttack = 3;
			// The rocket's target point is unparented for the same reason, since HoldExit
			// positions it from power.
			plantIsControlling.GetComponent<RocketControl>().posAttack.transform.parent = null;
			PotAutoMoveUp();
			Up.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			Down.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			break;
		case 10:
			thorns.SetActive(true);
			thorns.transform.position = new Vector2(thorns.transform.position.x - 5.2f,thorns.transform.position.y);
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			plantIsControlling.GetComponent<WindAttackControl>().cooldownAttack = 4;
			cooldownAttack = 4;

			break;
		case 11:
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			plantIsControlling.GetComponent<AttackForwardControl>().cooldownAttack = 3;
			cooldownAttack = 3;
			if(global.GetComponent<GlobalControl>().IDPlantTraining == 18)
			{
				// Plant 18 gets the brown smoke bullet and every other stage-11 plant gets the
				// purple one.
				plantIsControlling.GetComponent<AttackForwardControl>().bulletPrefab = brownSmokeBulletTraining;
			}
			else
			{
				plantIsControlling.GetComponent<AttackForwardControl>().bulletPrefab = purpleSmokeBulletTraining;	
			}
			break;
		}

		// The bullet swaps for plants 37 and 7 run after the stage switch, so they apply in
		// whichever stage those plants appear.
		if(global.GetComponent<GlobalControl>().IDPlantTraining == 37)
		{
			plantIsControlling.GetComponent<AttackForwardControl>().bulletPrefab = blackBulletTraining;		
		}
		else
		{	if(global.GetComponent<GlobalControl>().IDPlantTraining == 7)
			{
				plantIsControlling.GetComponent<AttackForwardControl>().bulletPrefab = orangeBulletTraining;	
			}
		}

		// Any value other than 0 or 1 leaves the camera where the scene placed it.
		switch(kindCameraAndScreen)
		{
		case 0:
			cam.GetComponent<Camera>().fieldOfView = 28.7f;
			cam.GetComponent<Transform>().position = new Vector3(-7.2f,-14.8f,-10);
			break;
		case 1:
			cam.GetComponent<Camera>().fieldOfView = 45;
			cam.GetComponent<Transform>().position = new Vector3(-3.9f,-14.9f,-10);
			break;
		}

		if(kindShootBar < 2)
		{
		// The shoot bar must be active before the lookup, because FindGameObjectWithTag only finds
		// active objects; its Image tagged Player becomes the power bar.
		listShootBar[kindShootBar].SetActive(true);
		powerBar = GameObject.FindGameObjectWithTag("Player").GetComponent<Image>();
		}
		else
		{
			// powerBar keeps its Inspector value in this case, and Update still writes to it every
			// frame.
			groupButtonShot.SetActive(false);
		}
		if(attackBound)
		{
			angleShotBoard.SetActive(true);
		}
		// The round lasts 100 seconds, counted only after startedGame is set.
		timeRemaining = 100;
		time.text = "Time: " + (int)timeRemaining;
	}

	void Update()
	{
		// Power climbs 1 per second while the button is held and stops once it reaches 0.5,
		// possibly a frame's worth above, so a full charge takes about half a second.
		if (buttonShootIsHolding && power < 0.5f)
		{
			power += Time.deltaTime ;
		}
		// Maps power 0–0.5 onto the bar's 0–1 fill.
		powerBar.fillAmount = power / 0.5f;

		/*for effect cooldown button shoot*/
		if ( isCooldownAttack){
			// Draining 1/(cooldown+0.4) per second empties the overlay in cooldown+0.4 seconds; a
			// cooldown of 3 gives 3.4 s. Image.fillAmount clamps to 0–1, so the exact comparison
			// with 0 is reached.
			panel.GetComponent<Image>().fillAmount -= Time.deltaTime / (cooldownAttack + 0.4f);
			if (panel.GetComponent<Image>().fillAmount == 0){
				panel.SetActive(false);
				buttonShoot.GetComponent<Button>().enabled = true;
				isCooldownAttack = false;
			}
		}
		/*for effect cooldown skill*/
		if(isCooldownSkill)
		{
			// Empties in timeDelaySkill seconds. With timeDelaySkill 0 the step is infinite, and
			// the clamped fill reaches 0 in one frame.
			panelSkill.GetComponent<Image>().fillAmount -= Time.deltaTime/timeDelaySkill;
			if (panelSkill.GetComponent<Image>().fillAmount == 0){
				panelSkill.SetActive(false);
				isCooldownSkill = false;
			}
		}
		// Without attackBound the arrows move the box at 2 units per second between about y -16.5
		// and -14.8; one frame can step slightly past either limit.
		if(attackBound==false)
		{
			if (isMovingUp) {
				if(box.transform.position.y < -14.8f)
				{
					box.transform.Translate(Vector2.up * Time.deltaTime *2);
				}
			}
			if(isMovingDown){
				if(box.transform.position.y > -16.5f)
				{
					box.transform.Translate(Vector2.down * Time.deltaTime *2);
				}
			}
		}
		else
		{
			// With attackBound the arrows change the shot angle instead, at 1 per second between 0
			// and 1.
			if(isMovingUp && angle < 1)
			{
				angle += Time.deltaTime ;
			}
			if(isMovingDown && angle > 0)
			{
				angle -= Time.deltaTime;
			}
			angleBar.fillAmount = angle;
		}

		/*time remaing after board start appear*/
		if(startedGame)
		{
			// Runs only between StartGame and EndGame, so the timer is frozen on the start board,
			// during the tutorial and after the end.
			timeRemaining -= Time.deltaTime ;
			time.text = "Time: " + (int)timeRemaining;

		// EndGame clears startedGame, so this call happens only once.
		if(timeRemaining < 0){
			EndGame();}//end game
		/*end time remain*/

		if(global.GetComponent<GlobalControl>().IDTrainingStage == 5)
		{
			// Stage 5 earns half a point per second survived, 50 over a full round. Max lifts a
			// score that AddScore pushed below zero back to 0.
			curScore += Time.deltaTime/2;
			curScore = Mathf.Max(0, curScore);
			score.text = (int)curScore + " / " + maxScore;
		}
	}
		
		// Set only by PotAutoMoveRight and cleared by CancelMove; moves at 4 units per second with
		// no bound.
		if(isMovingRight){
			box.transform.Translate(Vector2.right * Time.deltaTime*4);
		}

		/*Load up end game*/
		if(scoreUp <= curScore)
		{
			// Each frame adds 3·dt·(gap+1), so the count slows near its target and the +1 carries
			// it past, which stops it. With target 40 and dt 0.02, the step from 0 is 2.46; at
			// 39.9 it is about 0.066.
			scoreUp += Time.deltaTime * 3*(curScore - scoreUp + 1);
			scoreEndGame.text =  (int)scoreUp + " / " + maxScore ;
		}

		// Chases this plant's saved high score the same way.
		if(highScoreUp <= global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[global.GetComponent<GlobalControl>().IDPlantTraining])
		{
			highScoreUp += Time.deltaTime * 3*(global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[global.GetComponent<GlobalControl>().IDPlantTraining] - highScoreUp + 1);
			highScoreEndGame.text = "" + (int)highScoreUp;
		}
		
		// While this runs, bonusUp is below bonusCanReceive, and RetryGame and NextGame ignore
		// presses.
		if(bonusUp <= bonusCanReceive)
		{
			bonusUp += Time.deltaTime * 3*(bonusCanReceive - bonusUp + 1);
			bonus.text =  "" + (int)bonusUp;
		}
		/*end load up*/
	}

// BUTTON ATACK ================================================================================================================
	//func buttonAttack

	public void HoldEnter (){
		// Starts the charge that Update accumulates; the shot is applied on release in HoldExit.
		buttonShootIsHolding = true;
		au.PlayOneShot (listAudio[0], 1f);
	} //end hold enter

	public void HoldExit(){
		buttonShootIsHolding = false;
		
		// Plant 39 arcs horizontally. A base of 16 at full charge gives 16/8 + 16*0.5*2 = 2 + 16 =
		// 18, set as both min and max so the range is exact.
		if(global.GetComponent<GlobalControl>().IDPlantTraining == 39)
		{ 
			plantIsControlling.GetComponent<AttackBoundControl>().maxX = speedBullet/8 + (int)(speedBullet*power*2);
			plantIsControlling.GetComponent<AttackBoundControl>().minX = speedBullet/8 + (int)(speedBullet*power*2);
		}
		else
		{
		// Plants 14, 24 and 28 skip power scaling and go straight to the cooldown.
		if(global.GetComponent<GlobalControl>().IDPlantTraining != 14 && global.GetComponent<GlobalControl>().IDPlantTraining != 24 &&
			global.GetComponent<GlobalControl>().IDPlantTraining != 28)
			{
			// Plant 45 stores power in powerIsSaved instead of changing the plant.
			if(global.GetComponent<GlobalControl>().IDPlantTraining == 45)
			{
				powerIsSaved = power;
			}
			else
			{
		switch(global.GetComponent<GlobalControl>().IDTrainingStage)
		{
		case 1:
		case 3:

			// Integer base/8 plus a power-scaled part: a base of 10 at full charge gives 1 + 15 =
			// 16, and a quick tap gives about 1.
			plantIsControlling.GetComponent<AttackForwardControl>().vBullet = speedBullet/8 + (int)(speedBullet*power*3);
			break;
		case 2:
			if(global.GetComponent<GlobalControl>().IDPlantTraining != 42)
			{
			// A lower angle means farther and flatter. With base 10, angleShot 10 and power 0.5:
			// at angle 1, x = 10·0.5·4·0.5 = 10 and y = 10·0.5·1·2 = 10; at angle 0, x = 30 and y
			// = 0. Min equals max, so each shot is exact.
			plantIsControlling.GetComponent<AttackBoundControl>().maxX = (int)(speedBullet*power*4*(0.5f+(1-angle)));
			plantIsControlling.GetComponent<AttackBoundControl>().minX = (int)(speedBullet*power*4*(0.5f+(1-angle)));
			plantIsControlling.GetComponent<AttackBoundControl>().maxY = (int)(angleShot*power*angle*2);
			plantIsControlling.GetComponent<AttackBoundControl>().minY = (int)(angleShot*power*angle*2);
			}
			else
			{
				plantIsControlling.GetComponent<BananaAttackBoundControl>().maxX = (int)(speedBullet*power*4*(0.5f+(1-angle)));
				plantIsControlling.GetComponent<BananaAttackBoundControl>().minX = (int)(speedBullet*power*4*(0.5f+(1-angle)));
				plantIsControlling.GetComponent<BananaAttackBoundControl>().maxY = (int)(angleShot*power*angle*2);
				plantIsControlling.GetComponent<BananaAttackBoundControl>().minY = (int)(angleShot*power*angle*2);
			}
			break;
		case 6:
		case 7:
			plantIsControlling.GetComponent<AttackDirectionsControl>().vBullet = speedBullet/8 + (int)(speedBullet*power*3);
			break;
		case 8:
			// Places the hit point along x from -8.5 with no charge to -4.5 at a full 0.5 charge,
			// at the plant's height.
			plantIsControlling.GetComponent<AttackCoordinatesControl>().spawnPoint.position = new Vector2(-8.5f + 8*power , plantIsControlling.transform.position.y);
			break;
		case 9:
			// The rocket aim runs from x -8.5 to 0.5 at full charge, 2.5 below the plant.
			plantIsControlling.GetComponent<RocketControl>().posAttack.position = new Vector2(-8.5f + 18*power , plantIsControlling.transform.position.y - 2.5f);
			break;
		case 10:
			// Knock time runs from 0.2 s to 0.9 s at full charge.
			plantIsControlling.GetComponentInChildren<WindControl>().timeKnock = 0.2f + power*1.4f;
			break;
		case 11:
			powerIsSaved = power;
			break;
		}
			}
			}
		}
		// Reset after use so the next press starts from zero.
		power = 0;
		// The button stays disabled until Update empties the cooldown overlay.
		buttonShoot.GetComponent<Button>().enabled = false;
		panel.SetActive(true);
		panel.GetComponent<Image>().fillAmount = 1;
		isCooldownAttack = true;
		// layerZombie is on only briefly during each shot, 0.5 s or 0.1 s for plant 14, before
		// LayerZombieOff turns it off.
		layerZombie.SetActive(true);
		if(global.GetComponent<GlobalControl>().IDPlantTraining != 14)
		{
		Invoke("LayerZombieOff",0.5f);	
		}
		else
		{
			Invoke("LayerZombieOff",0.1f);
		}
	}//end hold exit
	
	//end func button attack

	private void LayerZombieOff()
	{
		layerZombie.SetActive(false);

			// A buff from UseSkill lasts one shot: lvEffect goes back to 0 here, except for plants
			// 23 and 11.
			if(global.GetComponent<GlobalControl>().IDPlantTraining !=23 && global.GetComponent<GlobalControl>().IDPlantTraining !=11)
			{
				plantIsControlling.GetComponent<PlantsControl>().lvEffect = 0;
			}
	
		// Set after every shot, so the skill overlay resumes draining each time the player fires.
		isCooldownSkill = true;
	}
// END BUTTON ATTACK ==========================================================================================================================
	
// BUTTON MOVE ==============================================
	public void PlantMoveUp(bool moving){
		// Called with true on press and false on release. Stages 3, 4 and 9 forbid manual moves
		// and only play the error sound.
		if(global.GetComponent<GlobalControl>().IDTrainingStage != 3 && global.GetComponent<GlobalControl>().IDTrainingStage != 4 && global.GetComponent<GlobalControl>().IDTrainingStage != 9)
		{
		if (moving == true) {
			isMovingUp = true;
			// Disabling the opposite arrow while one is held keeps isMovingUp and isMovingDown
			// from both being true.
			Down.GetComponent<Button>().enabled = false;
			Down.GetComponent<Image>().color = new Color(1,1,1,0.7f);
			au.PlayOneShot (listAudio[0], 1f);


		}
		else{
			isMovingUp = false;
			Down.GetComponent<Button>().enabled = true;
			Down.GetComponent<Image>().color = new Color(1,1,1,1);
		}
		}
		else
		{
			au.PlayOneShot (listAudio[2], 1f);
		}
	}

	public void PlantMoveDown(bool moving){
		// Mirrors PlantMoveUp, locking the Up arrow while Down is held.
		if(global.GetComponent<GlobalControl>().IDTrainingStage != 3 && global.GetComponent<GlobalControl>().IDTrainingStage != 4 && global.GetComponent<GlobalControl>().IDTrainingStage != 9)
		{
			if (moving == true) {
				isMovingDown = true;
				Up.GetComponent<Button>().enabled = false;
				Up.GetComponent<Image>().color = new Color(1,1,1,0.7f);
				au.PlayOneShot (listAudio[0], 1f);

			}
			else{
				isMovingDown = false;
				Up.GetComponent<Button>().enabled = true;
				Up.GetComponent<Image>().color = new Color(1,1,1,1);
			}
		}else
		{
			au.PlayOneShot (listAudio[2], 1f);
		}
	}
// END BUTTON MOVE ==============================================


// INIT TARGET ========================================================
	private void CreateTarget(){
		// Every branch schedules the next call with Invoke, so spawning loops until EndGame clears
		// startedGame; the first call comes from StartGame after 1 s.
		if(startedGame){
			switch(global.GetComponent<GlobalControl>().IDTrainingStage){
				case 1:
				case 2:
				case 3:
				case 5:
				case 9://more quantity
				if(multiPortal == 0)
				{
					// Single spawn point, every 5 s. Integer Random.Range excludes its upper
					// bound, so endurance runs from 1 to maxEnduranceTarget; speed is a float
					// between speedTarget+0.2 and speedTarget+0.7.
					Invoke("CreateTarget",5);
					GameObject newTarget = (GameObject) Instantiate (targetPrefab, portalTarget.transform.position, Quaternion.identity);
					newTarget.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
					newTarget.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(speedTarget+0.2f,speedTarget+0.7f);
					newTarget.transform.SetParent(groupTarget.transform);
				}
				else
				{
					if(multiPortal < 4)
					{
						// Numb is from 1 to multiPortal. Horizontal lanes sit at offsets 0, -1.5
						// and -3 for Numb 1, 2 and 3; with attackBound the lanes stack upward at
						// 0, +1.5 and +3 instead.
						int Numb = UnityEngine.Random.Range(1,multiPortal+1);
						if(!attackBound)
						{
						GameObject newTarget = (GameObject) Instantiate (targetPrefab, new Vector2(portalTarget.transform.position.x + 1.5f - Numb*1.5f,portalTarget.transform.position.y), Quaternion.identity);
						newTarget.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
						newTarget.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(speedTarget+0.2f,speedTarget+0.7f);
						newTarget.transform.SetParent(groupTarget.transform);
						}
						else
						{
							GameObject newTarget = (GameObject) Instantiate (targetPrefab, new Vector2(portalTarget.transform.position.x,portalTarget.transform.position.y - 1.5f + Numb*1.5f), Quaternion.identity);
							newTarget.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
							newTarget.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(speedTarget+0.2f,speedTarget+0.7f);
							newTarget.transform.SetParent(groupTarget.transform);
						}
						Invoke("CreateTarget",5);
					}
					else//4 protal
					{
						// Four or more portals: a random x within 3.5 of the portal, paced by
						// timeCreateTarget.
						Invoke("CreateTarget",timeCreateTarget);
						GameObject newTarget = (GameObject) Instantiate (targetPrefab, new Vector2(UnityEngine.Random.Range(portalTarget.transform.position.x-3.5f,portalTarget.transform.position.x+3.5f),portalTarget.transform.position.y), Quaternion.identity);
						newTarget.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
						newTarget.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(speedTarget+0.2f,speedTarget+0.7f);
						newTarget.transform.SetParent(groupTarget.transform);	
					}
				}
					break;
				case 4:
					// Baskets get no endurance or speed; with timeCreateTarget 2.5 the next one
					// comes 1.5 to 3.5 s later.
					GameObject basket = (GameObject) Instantiate (targetPrefab, portalTarget.transform.position, Quaternion.identity);
					basket.transform.SetParent(groupTarget.transform);
					Invoke("CreateTarget",UnityEngine.Random.Range(timeCreateTarget-1,timeCreateTarget+1));
					break;
				case 6://left_right
					// Integer Range(1,3) gives 1 or 2, an even split between the right spawn and
					// the mirrored left one.
					int numb = UnityEngine.Random.Range(1,3);
					if(numb ==1)
					{
						GameObject target1 = (GameObject) Instantiate(targetPrefab,new Vector2(-0.5f , -10.8f), Quaternion.identity);
						target1.transform.SetParent(groupTarget.transform);
						target1.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
						target1.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(speedTarget+0.2f,speedTarget+0.7f);
					}
					else
					{
						GameObject target2 = (GameObject) Instantiate(targetPrefab,new Vector2(-7.5f , -10.8f), Quaternion.identity);
						target2.transform.SetParent(groupTarget.transform);
						// Flipping the x scale makes the left-side target face the other way.
						target2.transform.localScale = new Vector2(-1,1);
						target2.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
						target2.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(speedTarget+0.2f,speedTarget+0.7f);
					}
				    Invoke("CreateTarget",timeCreateTarget);
					break;
				case 7:
					
				GameObject crossTarget = (GameObject) Instantiate(targetCross, new Vector2(-7,-10.5f), Quaternion.identity);
				crossTarget.GetComponent<TargetCrossControl>().speed = (UnityEngine.Random.Range(0.3f,0.8f));
				crossTarget.transform.SetParent(groupTarget.transform);
				Invoke("CreateTarget",2.5f);
					break;
				case 8:
					
				GameObject target8 = (GameObject) Instantiate(targetB,new Vector2(UnityEngine.Random.Range(portalTarget.transform.position.x-1.3f,portalTarget.transform.position.x+1.3f) , portalTarget.transform.position.y), Quaternion.identity);
				// Endurance here is 1 or 2, whatever maxEnduranceTarget is.
				target8.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,3);
				target8.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(0.1f,0.3f);
				target8.transform.SetParent(groupTarget.transform);
				Invoke("CreateTarget",3);
					break;
				case 10://left_right
					GameObject target10 = (GameObject) Instantiate(targetC,new Vector2(UnityEngine.Random.Range(portalTarget.transform.position.x-1.7f,portalTarget.transform.position.x+1.7f) , portalTarget.transform.position.y), Quaternion.identity);
					target10.GetComponent<TargetTraningControl>().maxEndurance = 1;
					target10.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(0.1f,0.8f);
					target10.transform.SetParent(groupTarget.transform);
					Invoke("CreateTarget",2);
						break;
					case 11:
					GameObject target11 = (GameObject) Instantiate(targetE,new Vector2(portalTarget.transform.position.x , UnityEngine.Random.Range(portalTarget.transform.position.y-1.2f,portalTarget.transform.position.y+1.2f)), Quaternion.identity);
					target11.GetComponent<TargetTraningControl>().maxEndurance = UnityEngine.Random.Range(1,maxEnduranceTarget+1);
					target11.GetComponent<TargetTraningControl>().speed = UnityEngine.Random.Range(0.1f,0.5f);
					target11.transform.SetParent(groupTarget.transform);
					Invoke("CreateTarget",2);
					break;
			}
		} 

	}
	// END INIT TARGET ========================================================

	public void HideStartBoard(){
		// The board is destroyed after its 1 s animation. IDTutorial 29 leads through LoadTutorial
		// into StartGame, with the main panel made transparent meanwhile.
		startBoard.GetComponent<Animation>().Play("GoUp");
		Destroy(startBoard, 1f);
		au.PlayOneShot (listAudio[0], 1f);
		if(global.GetComponent<GlobalControl>().IDTutorial == 29)
		{
			Invoke("LoadTutorial",0.5f);
			mainPanel.GetComponent<Image>().color = new Color(1,1,1,0);
		}
		else
		{
		StartGame();
		}
	}

	private void StartGame(){
		
		mainPanel.SetActive(false);
		// Stage 5 spawns nothing here: its enemies were placed in Start, and enabling the plant's
		// collider begins the round.
		if(global.GetComponent<GlobalControl>().IDTrainingStage != 5)
		{
			Invoke("CreateTarget",1);
		}
		else
		{
			plantIsControlling.GetComponent<BoxCollider2D>().enabled = true;
		}
		// Starts the timer in Update and lets CreateTarget keep spawning.
		startedGame = true;
	}

	public void LoadTutorial()
	{
		
		// Shows steps 29, 30 and 31 five seconds apart, pointing the marker at
		// listTargetTutorial[0..2]. IDTutorial advances on the global object, so once it reaches
		// 32 the tutorial is skipped in later rounds. Timing: steps at 0.5, 5.5 and 10.5 s after
		// the board, the final message at 15.5 s and StartGame 3 s after that.
		if(global.GetComponent<GlobalControl>().IDTutorial < 32)
		{
			switch(global.GetComponent<GlobalControl>().IDTutorial)
			{
				case 29:
				guide.SetActive(true);
				guide.GetComponentInChildren<Text>().text = "Press and hold this Button to adjust speed bullet when shoot";
				Invoke("OffGuide",4.5f);
				textTutorial.text = "shoot";
				break;
				case 30:
				guide.SetActive(true);
				guide.GetComponentInChildren<Text>().text = "Press this Button to use skill.\nNormal PeaPlant have a skill 'burn' x 3 damage";
				Invoke("OffGuide",5f);
				textTutorial.text = "skill";
				break;
				case 31:
				guide.SetActive(true);
				guide.GetComponentInChildren<Text>().text = "Move your plant by two arrow button";
				Invoke("OffGuide",5f);
				textTutorial.text = "move";
				frame.SetActive(true);
				break;
			}
			tutorial.SetActive(true);
			tutorial.transform.position = listTargetTutorial[global.GetComponent<GlobalControl>().IDTutorial - 29].transform.position;
			global.GetComponent<GlobalControl>().IDTutorial++;
			Invoke("LoadTutorial",5);
		}
		else
		{
			tutorial.SetActive(false);
			frame.SetActive(false);
			guide.SetActive(true);
			guide.GetComponentInChildren<Text>().text = "targets will appear after 3s.\n- Have fun -";
			Invoke("OffGuide",7);
			Invoke("StartGame",3);

		}
	}

	private void OffGuide()
	{
		guide.SetActive(false);
	}

	public void EndGame(){
		// Stops the timer and spawning; destroying groupTarget removes every spawned target and
		// basket with it.
		startedGame = false;
		portalTarget.SetActive(false); 
		mainPanel.SetActive(true);
		endBoard.SetActive(true); 
		Destroy(groupTarget);

		// Starts the reveal chain: score after 1 s, high score 1.5 s later, then bonus 1.5 s after
		// that.
		Invoke("LoadScoreEndGame",1f);
		// Removes the soundtrack clip so the end sound is heard alone.
		au.clip = null;
		au.PlayOneShot (listAudio[4], 1f);
	}

	private void LoadScoreEndGame(){
		au.PlayOneShot (listAudio[3], 1f);
		scoreUp = 0;
		Invoke("LoadHighScoreEndGame",1.5f);
	}

	private void LoadHighScoreEndGame(){
		au.PlayOneShot (listAudio[3], 1f);
		highScoreUp = 0;
		Invoke("LoadBonusEndGame",1.5f);
	}

	private void LoadBonusEndGame(){
		bonusUp = 0;
		// Higher score ratios pay a larger share of maxBonus: under 0.3 a tenth, under 0.6 a
		// fifth, under 0.8 a third, under 0.9 a half, otherwise all of it. The shares use integer
		// division. Example: maxBonus 2000 and 30 of 50 give ratio 0.6, so 0.6 × 666 = 399.6,
		// stored as 399.
		if(curScore/maxScore < 0.3f)
		{
			bonusReceivedWhenWin =(int) (curScore/maxScore *(maxBonus/10));
		}
		else if(curScore/maxScore < 0.6f)
		{
			bonusReceivedWhenWin = (int)(curScore/maxScore *(maxBonus/5));
		}
		else if(curScore/maxScore < 0.8f)
		{
			bonusReceivedWhenWin = (int)(curScore/maxScore *(maxBonus/3));
		}
		else if(curScore/maxScore <0.9f)
		{
			bonusReceivedWhenWin = (int)(curScore/maxScore *(maxBonus/2));
		}
		else
		{
			bonusReceivedWhenWin = (int)(curScore/maxScore *(maxBonus));
		}
		// Only the rise over what this plant has already paid counts: earning 399 after an earlier
		// 300 gives 99, and earning less gives 0.
		if(bonusReceivedWhenWin >= global.GetComponent<GlobalControl>().ListBonusReceived[global.GetComponent<GlobalControl>().IDPlantTraining])
		{
			bonusCanReceive = bonusReceivedWhenWin - global.GetComponent<GlobalControl>().ListBonusReceived[global.GetComponent<GlobalControl>().IDPlantTraining];
		}
		else
		{
			bonusCanReceive = 0;
		}
		au.PlayOneShot (listAudio[3], 1f);
	}

// BUTTON SKILL ==========================================================================================
	public void UseSkill(){
		// The overlay starts full; Update drains it over timeDelaySkill once isCooldownSkill is
		// set below.
		panelSkill.SetActive(true);
		panelSkill.GetComponent<Image>().fillAmount = 1;

		switch(kindSkill){	//see porcedure load content
			case 0://buff
			case 1://buff
			case 2://buff
			case 3://buff
			case 4://buff
			case 5://buff
			case 17://buff
				// The buff raises lvEffect to 5; LayerZombieOff drops it back to 0 after the next
				// shot.
				plantIsControlling.GetComponent<PlantsControl>().lvEffect = 5;
				break;
			case 9:
				GameObject basketBVar = (GameObject) Instantiate (basketB, portalTarget.transform.position, Quaternion.identity);
				basketBVar.transform.SetParent(groupTarget.transform);
				au.PlayOneShot (listAudioObject[10], 1f);
				break;
			case 10:
				// Calls Stop on every BasketControl under groupTarget.
				foreach(BasketControl child in groupTarget.GetComponentsInChildren<BasketControl>())
				{
					child.Stop();
				}
				au.PlayOneShot (listAudioObject[11], 1f);
				break;
			case 11:
				OnFishing();
				break;
			case 12:
				GameObject basketCVar = (GameObject) Instantiate (basketC, portalTarget.transform.position, Quaternion.identity);
				basketCVar.transform.SetParent(groupTarget.transform);
				au.PlayOneShot (listAudioObject[12], 1f);
				break;
			case 13:
				GameObject defend = (GameObject) Instantiate (defendIcon, new Vector2(plantIsControlling.transform.position.x,plantIsControlling.transform.position.y + 0.5f), Quaternion.identity);
				defend.transform.SetParent(plantIsControlling.transform);
				au.PlayOneShot (listAudioObject[13], 1f);
				break;
			case 15:
				plantIsControlling.GetComponent<IceCreamControl>().Freeze();
				break;
			case 16:
				plantIsControlling.GetComponent<PotatoControl>().Hide();
				break;

		}
		
		isCooldownSkill = true;
		// Kinds without a case above still get this label and sound. The label appears 50 left of
		// and 60 above the skill button and is parented to this canvas.
		GameObject newPaintedSkill = (GameObject) Instantiate (textPaintedSkill, new Vector2(buttonSkill.transform.position.x - 50,buttonSkill.transform.position.y +60), Quaternion.identity);
		newPaintedSkill.GetComponentInChildren<Text>().text =""+ listTextPaintedSkill[kindSkill];
		newPaintedSkill.transform.SetParent(transform);
		au.PlayOneShot (listAudio[1], 1f);

	}
	// END BUTTON SKILL ==========================================================================================
	
	// BUTTON MENU ==============================================================================
	public	void OpenMenu(){
		mainPanel.SetActive(true);
		menuBoard.SetActive(true);
		// timeScale 0 freezes deltaTime-driven logic and pending Invoke calls until BackToGame or
		// YesQuit sets it back to 1.
		Time.timeScale = 0;
		au.PlayOneShot (listAudio[0], 1f);

	}
	
	public void BackToGame(){
		mainPanel.SetActive(false);
		menuBoard.SetActive(false);
		Time.timeScale = 1;	//restart time
		au.PlayOneShot (listAudio[1], 1f);

	}

	public	void MusicOnOff(){
		// Flips the shared flag on GlobalControl, which Start reads again when the scene reloads.
		if(global.GetComponent<GlobalControl>().musicOn == true){
			global.GetComponent<GlobalControl>().musicOn = false;
			textMusicButton.text = "MUSIC ON";
			au.PlayOneShot (listAudio[0], 1f);
			au.clip = null;
		}
		else
		{
			global.GetComponent<GlobalControl>().musicOn = true;
			textMusicButton.text = "MUSIC OFF";
			au.PlayOneShot (listAudio[0], 1f);
			au.clip = soundTrack;
			// Only the enabling path calls Play after assigning the soundtrack.
			au.Play();
		}
	}

	public void OpenQuitBoard(int i){
		quitBoard.SetActive(true);
		menuBoard.SetActive(false);
		// 0 asks to restart and any other value asks to quit to plant selection; sceneWantLoad
		// keeps the choice for DelayQuit.
		if(i==0)
		{
			textQuitBoard.text = "Are you sure you want to Restart Stage";
			sceneWantLoad = i;
		}
		else{
			textQuitBoard.text = "Are you sure you want to Quit Stage";
			sceneWantLoad = i;
		}
		au.PlayOneShot (listAudio[0], 1f);
	}

	public	void	YesQuit(){
		// Time must run again first, or the Invoke below would never fire while the menu has time
		// paused.
		Time.timeScale = 1;
		Invoke("DelayQuit",0.3f);
		au.PlayOneShot (listAudio[0], 1f);
	}
	
	public	void	NoQuit(){
		quitBoard.SetActive(false);
		// Closes the quit board and resumes through BackToGame, which also sets timeScale back to
		// 1.
		BackToGame();
		au.PlayOneShot (listAudio[1], 1f);

	}

	private void	DelayQuit(){
		if(sceneWantLoad == 0)
		{
			Application.LoadLevel("Training"); 
		}
		else
		{
			Application.LoadLevel("ChoosePlantTraining");
		}
		// Saves the global data through WriteJson after the load is requested, on both paths.
		global.GetComponent<WriteJson>().SaveData();
	}
	// END BUTTON MENU ==========================================================================

	// BUTTON RETRY, NEXT GAME ==================================================
	public	void	RetryGame(){
		// Presses are ignored only while the bonus count-up runs. SaveScore then pays out before
		// the scene reloads 0.3 s later.
		if(bonusUp >= bonusCanReceive)
		{
		SaveScore();
		
		Invoke("DelayRetry",0.3f);
		au.PlayOneShot (listAudio[0], 1f);
		}

	}
	
	private	void	DelayRetry(){
		Application.LoadLevel("Training");
	}
	public	void	NextGame(){
		if(bonusUp >= bonusCanReceive)
		{
			SaveScore();
		// Reuses DelayQuit with sceneWantLoad 1, which goes to ChoosePlantTraining and saves.
		sceneWantLoad = 1;
		Invoke("DelayQuit",0.3f);
		au.PlayOneShot (listAudio[0], 1f);
		}

	}
	
	private void		SaveScore(){


		// Nothing is recorded unless this round paid new gold. In that case the plant's paid total
		// and the player's gold rise by bonusCanReceive, and the high score is set to this round's
		// score.
		if(bonusCanReceive >0)
		{
		global.GetComponent<GlobalControl>().ListBonusReceived[global.GetComponent<GlobalControl>().IDPlantTraining] += bonusCanReceive;
		global.GetComponent<GlobalControl>().gold += bonusCanReceive;
		global.GetComponent<GlobalControl>().ListHighScoreTrainingStage[global.GetComponent<GlobalControl>().IDPlantTraining] = (int)curScore;
		}
	}
	// END BUTTON RETRY, NEXT GAME ==================================================

	

	// ================== Add or sub scor -------//
	public void AddScore(int i)
	{
		// The popup appears at a random spot 30 to 80 units right of and 300 above the shoot
		// button.
		GameObject popup = (GameObject) Instantiate (textPaintedSkill, new Vector2(UnityEngine.Random.Range(buttonShoot.transform.position.x + 30,buttonShoot.transform.position.x + 80),buttonShoot.transform.position.y + 300f), Quaternion.identity);
		popup.transform.SetParent(transform);
		// A negative value shows "-1" in red whatever its size; a positive value leaves the
		// prefab's text.
		if(i < 0)
		{
			popup.GetComponentInChildren<Text>().text = "-1" ;
			popup.GetComponentInChildren<Text>().color = new Color(1f , 0 , 0);
			au.PlayOneShot (listAudioObject[3], 1f);

		}

		curScore += i;
		score.text = (int)curScore + " / " + maxScore;
		// With maxScore 50, a score of 49 plus 3 reaches 52, which is clamped to 50 and ends the
		// round.
		if(curScore >= maxScore)//end game
		{
			curScore = maxScore;
			score.text = (int)curScore + " / " + maxScore;
			EndGame();
		}
	}


//-------- LOAD START GAME -------------///
	// init start content board
	private void LoadContentStage()
	{
		// The start board and panel stay up until HideStartBoard.
		startBoard.SetActive(true);
		mainPanel.SetActive(true);

		// Per-plant setup; any field a case does not set keeps its default, such as multiPortal 0,
		// timeDelaySkill 0 and attackBound false.
		switch(global.GetComponent<GlobalControl>().IDPlantTraining)
		{
		case 0://peaplant
			portalTarget.transform.position = new Vector2 (-4.5f,-10.8f);
			targetPrefab = targetA;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 0;	//buff
			speedTarget = 0.1f;	maxEnduranceTarget = 4;
			timeDelaySkill = 10;
			break;
		case 1://eggplant
			portalTarget.transform.position = new Vector2 (0.5f,-10.1f);
			targetPrefab = targetC;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 1;	//buff
			speedTarget = 0.1f;	maxEnduranceTarget = 2;
			timeDelaySkill = 10;
			multiPortal = 2;
			break;
		case 2://cherry
			portalTarget.transform.position = new Vector2 (-4.5f,-10.8f);
			targetPrefab = targetA;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 0;	//buff
			speedTarget = 0.1f;	maxEnduranceTarget = 5;
			timeDelaySkill = 6;
			break;
		case 3://cabbage
			portalTarget.transform.position = new Vector2 (0.5f,-10.1f);
			targetPrefab = targetC;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 2;	//buff
			speedTarget = 0.4f;	maxEnduranceTarget = 4;
			timeDelaySkill = 10;
			multiPortal = 3;
			break;
		case 8://banana
			portalTarget.transform.position = new Vector2 (-4.5f,-10.8f);
			targetPrefab = targetB;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 3;	//buff
			speedTarget = 0;	maxEnduranceTarget = 3;
			timeDelaySkill = 6;
			break;
		case 16://guava
			portalTarget.transform.position = new Vector2 (-4.5f,-10.8f);
			targetPrefab = targetC;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 2;	//buff
			speedTarget = 0.1f;	maxEnduranceTarget = 3;
			timeDelaySkill = 6;
			break;
		case 17://kiwi
			portalTarget.transform.position = new Vector2 (-1.4f,-10.8f);
			targetPrefab = targetA;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 4;	//buff
			speedTarget = 0; 	maxEnduranceTarget = 3;
			timeDelaySkill = 8;
			thorns.SetActive(true);
			break;
		case 37://plummy
			portalTarget.transform.position = new Vector2 (-3.8f,-10.8f);
			targetPrefab = targetB;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 7;	//ultility
			speedTarget = 0;	maxEnduranceTarget = 1;
			multiPortal = 4;
			timeCreateTarget = 2;
			break;
		case 46://Straw Peashooter
			portalTarget.transform.position = new Vector2 (-1.4f,-10.8f);
			targetPrefab = targetA;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 17;	//buff
			speedTarget = 0; 	maxEnduranceTarget = 2;
			timeDelaySkill = 15;
			thorns.SetActive(true);
			break;
			
		case 40://apple
			portalTarget.transform.position = new Vector2 (-4f,-15.8f);
			targetPrefab = targetD;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 1;	//buff
			speedTarget = 0;	maxEnduranceTarget = 1;
			timeDelaySkill = 10;
			attackBound = true;
			multiPortal = 3;
			break;
		case 41://capsicum
			portalTarget.transform.position = new Vector2 (-4f,-15.8f);
			targetPrefab = targetE;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 7;	//ultility
			speedTarget = 0;	maxEnduranceTarget = 2;
			attackBound = true;
			multiPortal = 2;
			break;
		case 42://banana -2
			portalTarget.transform.position = new Vector2 (-4f,-15.8f);
			targetPrefab = targetD;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 8;	//ultility
			speedTarget = 0;	maxEnduranceTarget = 1;
			attackBound = true;
			multiPortal = 2;
			break;
		case 47://Hot Pepper
			portalTarget.transform.position = new Vector2 (-4f,-15.8f);
			targetPrefab = targetD;
			kindCameraAndScreen = 0;
			kindShootBar = 0;
			kindSkill = 18;	//ultility
			speedTarget = 0;	maxEnduranceTarget = 1;
			attackBound = true;
			multiPortal = 3;
			break;
		case 7://tofu
			portalTarget.transform.position = new Vector2 (0.5f,-15.8f);
			targetPrefab = targetD;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 5;	//buff
			speedTarget = 0.5f;	maxEnduranceTarget = 1;
			timeDelaySkill = 10;
			PotAutoMoveUp();
			break;
		case 12://bokchoy
			portalTarget.transform.position = new Vector2 (0.5f,-12.6f);
			targetPrefab = targetF;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 3;	//buff
			speedTarget = 0.5f;	maxEnduranceTarget = 2;
			timeDelaySkill = 6;
			PotAutoMoveUp();
			break;
		case 39://garli
			portalTarget.transform.position = new Vector2 (0.5f,-12.6f);
			targetPrefab = targetF;
			kindCameraAndScreen = 1;
			kindShootBar = 1;
			kindSkill = 7;	//ultility
			speedTarget = 0.1f;	maxEnduranceTarget = 2;
			PotAutoMoveUp();
			break;//skill ignore 
		case 6://Durian
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 3;
			kindSkill = 7;	//ultility
			timeCreateTarget = 2.5f;
			PotAutoMoveUp();
			break;
		case 34://winter melon
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 3;
			kindSkill = 9;
			timeCreateTarget = 2.5f;
			timeDelaySkill = 10;
			PotAutoMoveUp();
			break;
		case 43://spiny Durian
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 4;
			kindSkill = 7;	//ultility
			timeCreateTarget = 2f;
			PotAutoMoveUp();
			break;
		case 35://pumpkin
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 4;
			kindSkill = 10;
			timeCreateTarget = 2f;
			timeDelaySkill = 10;
			PotAutoMoveUp();
			break;
		case 44://bonkchoop
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 4;
			kindSkill = 11;
			timeCreateTarget = 2f;
			timeDelaySkill = 15;
			PotAutoMoveUp();
			break;
		case 19://joewaterMeloon
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 5;
			kindSkill = 7;//ultility
			timeCreateTarget = 1.5f;
			PotAutoMoveUp();
			break;
		case 13://tang dragon frueit
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 3;
			kindSkill = 10;
			timeCreateTarget = 2.5f;
			timeDelaySkill = 10;
			PotAutoMoveUp();
			break;
		case 36://rose apple
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 5;
			kindSkill = 12;
			timeCreateTarget = 1.5f;
			timeDelaySkill = 15;
			PotAutoMoveUp();
			break;//ability loop
		case 9://abiu
			portalTarget.transform.position = new Vector2 (-2f,-15.8f);
			targetPrefab = basketA;
			maxPlant = 5;
			kindSkill = 11;
			timeCreateTarget = 1.5f;
			timeDelaySkill = 15;
			PotAutoMoveUp();
			break;
		
		case 4://sweet chilli
			maxZombie = 3;
			kindSkill = 7;	//ultility
			break;
		case 15://shitting flower
			maxZombie = 4;
			kindSkill = 13;	//ultility
			timeDelaySkill = 10;
			break;
		case 14://carnivorous
			maxZombie = 4;
			kindSkill = 7;	//ultility
			break;
		case 20://shiky tree
			maxZombie = 3;
			kindSkill = 13;	//ultility
			timeDelaySkill = 10;
			break;
		case 24://bamboo
			maxZombie = 5;
			kindSkill = 7;	//ultility
			break;
		case 25://bonk peas
			maxZombie = 5;
			kindSkill = 14;	//ultility
			break;
		case 26://iceberg lettuce
			maxZombie = 5;
			kindSkill = 15;	//ultility
			timeDelaySkill = 20;
			break;
		case 28://snwoberry
			maxZombie = 4;
			kindSkill = 7;	//ultility
			break;
		case 29://potato boss
			maxZombie = 6;
			kindSkill = 16;	//ultility
			timeDelaySkill = 10;
			break;
		case 33://grape
			maxZombie = 6;
			kindSkill = 13;	//ultility
			timeDelaySkill = 10;
			break;
		case 45://passion Peashooter
			maxZombie = 6;
			kindSkill = 7;	//ultility
			break;
		case 5://sweet potato
			targetPrefab = targetC;
			timeCreateTarget = 3.5f;	maxEnduranceTarget = 1;
			kindSkill = 7;	//ultility
			break;
		case 23://dinosour
			targetPrefab = targetA;
			timeCreateTarget = 3;	maxEnduranceTarget = 3;
			kindSkill = 3;
			buttonSkill.GetComponent<Button>().enabled = false;
			buttonSkill.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			break;
		case 10:
			kindSkill = 7;	//ultility
			break;
		case 11:
			portalTarget.transform.position = new Vector2 (-6.7f,-13);
			kindSkill = 1;	//buff
			buttonSkill.GetComponent<Button>().enabled = false;
			buttonSkill.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			break;
		case 38://im peel
			portalTarget.transform.position = new Vector2 (0.5f,-12.6f);
			targetPrefab = targetF;
			kindSkill = 7;
			speedTarget = 0;	maxEnduranceTarget = 2;
			break;
		case 32://legume
			portalTarget.transform.position = new Vector2 (-7f , -12.6f);
			kindSkill = 7;
			break;
		case 18://celery
			portalTarget.transform.position = new Vector2 (-4f , -14.4f);
			maxEnduranceTarget = 3;
			kindSkill = 7;
			break;
		case 21://bell pepper
			portalTarget.transform.position = new Vector2 (-4f , -14.4f);
			maxEnduranceTarget = 5;
			kindSkill = 5;
			timeDelaySkill = 20;
			break;

		}
		// Maps kindSkill to its label and icon; kinds 7, 8, 14 and 18 disable the skill button.
		switch(kindSkill){

		case 0:
			textSkill.text = "Burn";
			listImageSkill[0].SetActive(true);
			break;
		case 1:
			textSkill.text = "Stun";
			listImageSkill[1].SetActive(true);
			break;
		case 2:
			textSkill.text = "Confuse";
			listImageSkill[2].SetActive(true);
			BoxTriggerGoDown.SetActive(true);
			// Must follow the first switch, which moved the portal this trigger is placed on.
			BoxTriggerGoDown.transform.position = portalTarget.transform.position;
			break;
		case 3:
			textSkill.text = "Slow";
			listImageSkill[3].SetActive(true);
			break;
		case 4:
			textSkill.text = "Knock";
			listImageSkill[4].SetActive(true);
			break;
		case 5:
			textSkill.text = "Poison";
			listImageSkill[6].SetActive(true);
			break;
		case 7:
			textSkill.text = "";
			buttonSkill.GetComponent<Button>().enabled = false;
			break;
		case 8:
			textSkill.text = "Slip";
			listImageSkill[5].SetActive(true);
			buttonSkill.GetComponent<Button>().enabled = false;
			buttonSkill.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			break;
		case 9:
			textSkill.text = "Blue-B";
			listImageSkill[7].SetActive(true);
			listImageSkill[7].GetComponent<Image>().color =  new Color(0,0.7f,1);
			break;
		case 10:
			textSkill.text = "Stop";
			listImageSkill[8].SetActive(true);
			break;
		case 11:
			textSkill.text = "Dragnet";
			listImageSkill[9].SetActive(true);
			break;
		case 12:
			textSkill.text = "Red-B";
			listImageSkill[7].SetActive(true);
			break;
		case 13:
			textSkill.text = "Guard";
			listImageSkill[10].SetActive(true);
			break;
		case 14:
			textSkill.text = "Protect";
			listImageSkill[11].SetActive(true);
			buttonSkill.GetComponent<Button>().enabled = false;
			buttonSkill.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			break;
		case 15:
			textSkill.text = "Freeze";
			listImageSkill[12].SetActive(true);
			break;
		case 16:
			textSkill.text = "Hide";
			listImageSkill[13].SetActive(true);
			break;
		case 17:
			textSkill.text = "Knock";
			listImageSkill[14].SetActive(true);
			break;
		case 18:
			buttonSkill.GetComponent<Button>().enabled = false;
			buttonSkill.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			textSkill.text = "Freeze";
			listImageSkill[12].SetActive(true);
			break;
		}

	}




	// pot move up for 3 level top
	private void PotAutoMoveUp(){
		// Lifts the pot at 2 units per second for 1.5 s, up to 3 units but stopping at Update's y
		// limit of -14.8; it has no effect while attackBound is set.
		isMovingUp = true;
		Invoke("CancelMove",1.5f);
	}

	private void PotAutoMoveRight(float time){
		isMovingRight = true;
		// CancelMove clears both flags, so whichever timer fires first stops both moves.
		Invoke("CancelMove", time);
	}

	private void CancelMove(){
		isMovingUp = false;
		isMovingRight = false;
	}
	private	void	CopyBox(){
		// Spreads maxPlant - 1 copies evenly over 5.2 units to the right of the box: maxPlant 3
		// gives offsets 2.6 and 5.2, and 5 gives 1.3, 2.6, 3.9 and 5.2. The copies are not
		// parented.
		for(int i =0;i<maxPlant-1;i++)
		{
		GameObject a = (GameObject) Instantiate (boxPlantPrefab, new Vector2(box.transform.position.x + (5.2f/(maxPlant-1))*(i+1),box.transform.position.y) , Quaternion.identity);
		}
	}
	private	void	OnFishing(){
		// Shows the fishing object for 1.3 s.
		fishing.SetActive(true);
		Invoke("OffFishing",1.3f);
	}
	private void OffFishing(){
		fishing.SetActive(false);
	}
}
