using UnityEngine;
using UnityEngine.UI;

public class CanvasInfoPlantControl : MonoBehaviour {
	private GameObject global;//đối tượng global
	public GameObject[] listPlantCard = new GameObject[48];//danh sách các card của các
	public Text[] listCooldownPlant = new Text[48];//thời gian hồi của cây
	public GameObject[] listPlants = new GameObject[48];//danh sách các prefab của các cây
	public GameObject[] listZombie = new GameObject[18];//danh sách các prefab của các zombie
	private GameObject plant;//đối tượng của đối tượng liên quan
	private GameObject zombie;//đối tượng của đối tượng liên quan
	public Transform posCreatPlant;//vị trí để đặt nơi cụ thể khởi tạo các đối tượng ra liên quan
	
	public Text healthText;//đối tượng thể hiện máu của đối tượng hiện tại
	public Text attackText;//đối tượng thể hiện damage của đối tượng hiện tại
	public Text rangeText;//đối tượng thể hiện tầm đánh của đối tượng hiện tại
	public Text speedText;//đối tượng thể hiện tốc độ đánh của đối tượng hiện tại
	public Text skillText;//đối tượng thể hiện kĩ năng của đối tượng hiện tại

	public Text attackTitle;//đối tượng tiêu đề của damage
	public Text speedTitle;//đối tượng tiêu đề của tốc độ đánh
	public Text skillTitle;//đối tượng tiêu đề của kĩ năng
	public Text namePlant;//tên và đối tượng
	public Text introPlant;//đối tượng thể hiện lời giới thiệu đối tượng

	public GameObject[] listStar = new GameObject[5];//danh sách 5 vì sao
	public bool[] listBoolChosenStar = new bool[5];//danh sách nhưng giá trị bool vì sao hiện tại
	private int[] listRangePlant = new int[]{
		2,3,1,3,1,
		4,-1,2,2,-1,
		5,2,3,-1,0,
		1,1,2,6,-1,
		-1,6,7,4,0,
		-1,-1,7,7,-1,
		7,0,1,-1,-1,
		-1,-1,8,8,8,
		2,2,2,-1,-1,
		6,3,2
	};//bảng tầm đánh của các cây
	private int[] listAttackSpeed = new int[]{
		3,3,4,5,2,
		1,0,3,4,0,
		1,2,2,0,9,
		6,3,1,1,0,
		6,1,1,1,1,
		6,6,6,4,6,
		2,10,8,6,0,
		0,0,1,7,1,
		1,3,1,0,0,
		1,1,11
	};//bảng tốc độ đánh của các cây
	private int[] listEffectPlant = new int[]{
		6,1,6,0,6,
		-1,-1,5,3,2,
		-1,1,3,-1,-1,
		-1,0,4,-1,5,
		-1,5,-1,3,4,
		-1,2,-1,-1,-1,
		-1,-1,4,-1,1,
		0,-1,-1,-1,-1,
		1,-1,7,7,-1,
		0,4,8
	};//bảng hiệu ứng của tấn công của cây 


	private int[] listZombieHealth = new int[]{
		250,500,750,420,200,
		220,400,600,1600,750,
		200,550,1050,500,2200,
		4400,550,450
	};//bảng máu của các zombie
	private string[] listZombieDamage = new string[]{
		"10","10","10","15","range - 10",
		"15","150 wide area","15","20","0",
		"range - 20 wide area","20","15","0","30",
		"Maximum","10","0"
	};//bảng damage của các zombie
	private int[] listZombieSpeed = new int[]{
		13,13,13,50,10,
		6,70,12,8,25,
		15,8,12,12,10,
		7,12,25
	};//bảng tốc độ di chuyển của các zombie

	public GameObject[] listImageZombieButton = new GameObject[18];//danh sách các hình hiện ở nút button
	private AudioSource au;//âm thanh
	//những giá trị đếm ban đầu về cấp số vì sao cao nhất, thời gian hồi...
	public int healthUp = 0, damageUp = 0, lvEffectUp = 0,timeCreatedDown=0,timeChewDown=0,buffHealthUp = 0,healthCucurbitUP = 0,timeAttackDown=0;
	public AudioClip[] listAudio = new AudioClip[5];//danh sách các âm thanh
	public string effectString;//là chuỗi hiển thị loại hiệu ứng tấn công
	//các đối tượng trong phần hướng dẫn choi lại hay tiếp tục
	public GameObject tutorialBoard,tutorial,guide,mainPanel;
	public GameObject[] listTargetTutorial = new GameObject[4];//danh sách các đối tượng

	public Text titleHead;//đối tượng tiêu đề
	public Button changeInfo;//đối tượng hiển thị để đổi qua hay lại giữa thông tin cây và zombie
	public Image imageButtonPlant, imageButtonZombie;//đối tượng hình ảnh của nút thông tin cây, zombie
	public Button buttonChangeInfo;//đối tượng nút để đổi qua lại frame

	public GameObject plantCardBoard,textInfoPlant,textInfoZombie,potPlant,starBoard;//danh sách các đối tượng của trang thông tin cây
	private GameObject chosenButton;
	public GameObject frame,pot,land;//danh sách các đối tượng của trang thông tin cây

	public Text lvZombie;
	public GameObject zombieBoard;//danh sách các đối tượng của trang thông tin zombie
	public Text healthZombieText;//đối tượng thể hiện máu của zombie
	public Text damageZombieText;//đối tượng thể hiện damage của zombie
	public Text speedZombieText;//đối tượng thể hiện tốc độ hiện tại của zombie
	public Text skillZombieText;//đối tượng thể hiện kĩ năng của zombie
	public Text nameZombie;//đối tượng thể hiện tên zombie
	public Text introZombie;//đối tượng thể hiện lời giới thiệu của đối tượng zombie

	private bool zombieScene;//bool chuyển qua lại trang zombie và cây
	/// <summary>
	/// Reads the shared "Global" object for music, unlock and tutorial state. Start will throw if
	/// no object carries that tag.
	/// </summary>
	void Start () {
		//lấy giá trị global
		global = GameObject.FindGameObjectWithTag("Global");
		au = GetComponent<AudioSource>();
		// With music off, the source's own clip is cleared, but PlayOneShot calls elsewhere still
		// play their clips.
		if(!global.GetComponent<GlobalControl>().musicOn){
			au.clip = null;
		}
		//setup các thông tin của card cây
		for(int i=0;i<48;i++){
			if(global.GetComponent<GlobalControl>().ListPlantUnlock[i] == true){
				listPlantCard[i].GetComponent<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[i];
				listCooldownPlant[i].text = "" + global.GetComponent<GlobalControl>().ListPlantCooldown[i];
			}else{
				// Sprite slot 48, one past the last plant, is the image shown on locked cards.
				// Their button is disabled so ChosenCard can only run for unlocked plants.
				listPlantCard[i].GetComponent<Image>().sprite = global.GetComponent<GlobalControl>().ListSpritePlant[48];
				listPlantCard[i].GetComponent<Button>().enabled = false;
				listCooldownPlant[i].text = " ";
			}
		}
		// Zombies unlock in order, so indices at or above zombieUnlock are locked. Walking down
		// from 17, the loop darkens each locked button and stops at the first unlocked one. With
		// zombieUnlock 5, buttons 17 to 5 are darkened and the loop breaks at 4.
		for(int i=17;i>=0;i--){
			if(i>=global.GetComponent<GlobalControl>().zombieUnlock){
				Image[] listImageChild = listImageZombieButton[i].GetComponentsInChildren<Image>();
				for(int j=0;j<listImageChild.Length;j++){
					listImageChild[j].color = new Color(0,0,0);
				}
				// The root image is set after the child loop because GetComponentsInChildren also
				// returns the root's own Image. This leaves the button background nearly
				// transparent rather than solid black.
				listImageZombieButton[i].GetComponent<Image>().color = new Color(0,0,0,0.05f);
				listImageZombieButton[i].GetComponentInParent<Button>().enabled = false;
			}else if(i<global.GetComponent<GlobalControl>().zombieUnlock){
				break;
			}
		}
		// Any tutorial step below 26 restarts this screen's tutorial at step 22, so a player who
		// left partway sees the whole sequence again. Step 26 or above skips it.
		if(global.GetComponent<GlobalControl>().IDTutorial <26){
			global.GetComponent<GlobalControl>().IDTutorial = 22;
			tutorialBoard.SetActive(true);
			mainPanel.SetActive(true);
		}
		zombieBoard.SetActive(false);
	}
	//hàm để bắt đầu phần hướng dẫn nếu người chơi chơi lại
	public void QuitTutorialBoard(){
		tutorialBoard.SetActive(false);
		Invoke("LoadTutorial",0.5f);
		au.PlayOneShot(listAudio[0],1);
	}
	//hàm để hiển thị các dòng hướng dẫn
	public void LoadTutorial(){
		switch(global.GetComponent<GlobalControl>().IDTutorial){
		case 22:
			tutorial.SetActive(true);
			tutorial.transform.position = listTargetTutorial[0].transform.position;
			listTargetTutorial[0].transform.SetParent(tutorial.transform.FindChild("Back").transform);
			listTargetTutorial[0].GetComponent<ButtonTutorialControl>().enabled=true;

			break;
		case 23:
			tutorial.SetActive(true);
			// The +5 on y places the overlay slightly above this target rather than centred on it.
			tutorial.transform.position = new Vector2(listTargetTutorial[1].transform.position.x,listTargetTutorial[1].transform.position.y+5);
			listTargetTutorial[1].transform.SetParent(tutorial.transform.FindChild("Back").transform);
			listTargetTutorial[1].GetComponent<ButtonTutorialControl>().enabled=true;

			guide.SetActive(true);
			guide.GetComponentInChildren<Text>().text = "You can click on icon star to refer to index of each level in battle";
			Invoke("OffGuide",4);

			frame.SetActive(true);
			// Step 23 moves attackText into the frame while the frame is shown. Step 25 moves it
			// back under InfoPlant/Index, so those two steps must stay paired.
			attackText.transform.SetParent(frame.transform);
			break;
		case 24:
			tutorial.SetActive(true);
			tutorial.transform.position = new Vector2(listTargetTutorial[2].transform.position.x,listTargetTutorial[2].transform.position.y+5);
			listTargetTutorial[2].transform.SetParent(tutorial.transform.FindChild("Back").transform);
			listTargetTutorial[2].GetComponent<ButtonTutorialControl>().enabled=true;
			break;
		case 25:
			frame.SetActive(false);
			attackText.transform.SetParent(transform.FindChild("InfoPlant").FindChild("Index").transform);

			tutorial.SetActive(true);
			tutorial.transform.position = listTargetTutorial[3].transform.position;
			listTargetTutorial[3].transform.SetParent(tutorial.transform.FindChild("Back").transform);
			listTargetTutorial[3].GetComponent<ButtonTutorialControl>().enabled=true;

			guide.SetActive(true);
			guide.GetComponentInChildren<Text>().text = "See Zombie's information in here";
			Invoke("OffGuide",7);
			break;
		case 26:
			mainPanel.SetActive(false);
			break;
		}
	}
	//tắt thông báo guide
	private void OffGuide(){
		guide.SetActive(false);
	}
	//khi chọn card 1 card nào đó, hàm đầu với int là số thứ tự card
	public void ChosenCard(int i){
		//nếu có cây nào của trang cây trước chưa bị xóa thì làm xóa để tối ưu game
		GameObject plantTemp = GameObject.FindGameObjectWithTag("Plant");
		if(plantTemp!=null){
			Destroy(plantTemp);
		}
		//set lại các giá trị

		listBoolChosenStar = new bool[5];
		healthUp = 0;
		damageUp = 0;
		lvEffectUp = 0;
		timeCreatedDown = 0;
		timeChewDown = 0;
		buffHealthUp = 0;
		healthCucurbitUP = 0;
		timeAttackDown = 0;

		//check nếu cây ở dưới đất thì hiện pot, cái trồng trên trời thì off pot
		if(i>=27 && i<=31){
			pot.SetActive(false);
			land.SetActive(true);
		}else{
			pot.SetActive(true);
			land.SetActive(false);
		}

		//khởi tạo cây mới
		plant = Instantiate(listPlants[i],posCreatPlant.transform.position,Quaternion.identity) as GameObject;
		// Growing, the clock and attacking are switched off so the spawned prefab stays a still
		// preview instead of behaving as in battle.
		plant.GetComponent<PlantsControl>().growing = false;
		plant.GetComponent<PlantsControl>().clock.SetActive(false);
		plant.GetComponent<PlantsControl>().isAttacking = false;
		plant.GetComponent<Transform>().localScale  = new Vector3(1.8f,1.8f,1f);

		//thêm chỉ số nâng cấp theo cấp vì sao khi khơi tạo cây mới
		UpStar(global.GetComponent<GlobalControl>().ListStarOfPlant[plant.GetComponent<PlantsControl>().IDPlant]);

		//set lại tên cây 
		namePlant.text =  ""+plant.GetComponent<PlantsControl>().namePlant;
		//set giới thiệu từng cây từ switch
		switch (plant.GetComponent<PlantsControl>().IDPlant) {
		case 0:
			introPlant.text = "Belonging to the Beanstalk, can be found in the fields, nothing special.";
			break;
		case 1:
			introPlant.text = "Belonging to the Beanstalk, high trunk, easy planting.";
			break;
		case 2:
			introPlant.text = "Belonging to the Beanstalk, cruel face and tameless.";
			break;
		case 3:
			introPlant.text = "Belonging to the Beanstalk, high trunk, agility and sprightly.";
			break;
		case 4:
			introPlant.text = "Belonging to the Beanstalk, big body and slow.";
			break;
		case 5:
			introPlant.text = "Belonging to the Beanstalk, is crossbred plant, has two mouth.";
			break;
		case 6:
			introPlant.text = "Belonging to the Beanstalk, is fruit varieties, greatness.";
			break;
		case 7:
			introPlant.text = "Belonging to the Beanstalk, has a long mouth and contain toxins inside.";
			break;
		case 8:
			introPlant.text = "This flowers are grown in tropical, has ability create water bubbles.";
			break;
		case 9:
			introPlant.text = "Is special flowers, ability combine glass and water to create ice.";
			break;
		case 10:
			introPlant.text = "Originating from in tropical, very difficult to grow.";
			break;
		case 11:
			introPlant.text = "Has shaped like a lip, weak and fragile.";
			break;
		case 12:
			introPlant.text = "Originating from cold countries, has petals soft and agile.";
			break;
		case 13:
			introPlant.text = "Has shaped like a candy, can create the cute candies.";
			break;
		case 14:
			introPlant.text = "Has rounded shape, wicked, can eat insects by the big mouth.";
			break;
		case 15:
			introPlant.text = "Is special flowers, has ability create pollen to help to treat wounds.";
			break;
		case 16:
			introPlant.text = "Belonging to fungi, easy to find under the tree at night.";
			break;
		case 17:
			introPlant.text = "Belonging to fungi, high trunk but slow.";
			break;
		case 18:
			introPlant.text = "Belonging to fungi, big body and may emit smoke.";
			break;
		case 19:
			introPlant.text = "Belonging to fungi, has white spots and bring toxins.";
			break;
		case 20:
			introPlant.text = "Belonging to fungi, huge but gentle and cute.";
			break;
		case 21:
			introPlant.text = "Belonging to fungi, ferocious and can emit toxic smoke.";
			break;
		case 22:
			introPlant.text = "Belonging to fungi, looks stupid but containing explosives inside.";
			break;
		case 23:
			introPlant.text = "Belonging to fungi, grows in cold countries and can create bubbles.";
			break;
		case 24:
			introPlant.text = "Looks gentle but very strong and equipped two fists to attack enemies.";
			break;
		case 25:
			introPlant.text = "Trees for shade and protect everything around it.";
			break;
		case 26:
			introPlant.text = "Ice cream that we normally eat, healthy and supple.";
			break;
		case 27:
			introPlant.text = "Belonging to Beanstalk, often hiding underground and can explode.";
			break;
		case 28:
			introPlant.text = "Survive in all weather, has spiky nobody dare to come near.";
			break;
		case 29:
			introPlant.text = "Looks huge and very cute, easy to grow in all conditions.";
			break;
		case 30:
			introPlant.text = "Grow close to the ground, has many thorns to attack enemies.";
			break;
		case 31:
			introPlant.text = "Is special plant, has a glowing crystal on the head help maintain light.";
			break;
		case 32:
			introPlant.text = "Has shaped like the clover and ability create strong winds.";
			break;
		case 33:
			introPlant.text = "Belonging gourd family, grow close together to protect each other.";
			break;
		case 34:
			introPlant.text = "Is fruit varieties, create coconuts can be used as a weapon.";
			break;
		case 35:
			introPlant.text = "Is King of garlic, can create so much child - garlic.";
			break;
		case 36:
			introPlant.text = "Is king of chili, very ferocious and hot like fire.";
			break;
		case 37:
			introPlant.text = "Has shaped like the bomb, attack enemies by bomb - bullet.";
			break;
		case 38:
			introPlant.text = "Has shaped like the rocket, can create child - rocket with high damage.";
			break;
		case 39:
			introPlant.text = "Has shaped like the cannon, and the power is not inferior to other cannons.";
			break;
		case 40:
			introPlant.text = "Is the preferred kind of tree of human, powerful and hardy.";
			break;
		case 41:
			introPlant.text = "Can grow anywhere, tomato plants are best friends of humans.";
			break;
		case 42:
			introPlant.text = "Is wise crops, its bullets can make the enemies fall down very hurt.";
			break;
		case 43:
			introPlant.text = "Is Boss of banana, can create so much banana used as a weapon.";
			break;
		case 44:
			introPlant.text = "Is King of durian, create child - durians with many thorns very dangerous.";
			break;
		case 45:
			introPlant.text = "Has shaped like a gas bottle, its mouth can emit smoke cause confusion.";
			break;
		case 46:
			introPlant.text = "Has shaped like a springs, attack enemies by audio streams and repel them.";
			break;
		case 47:
			introPlant.text = "Grows in cold countries, emits cold air that nobody dare to come near.";
			break;
		}
		//các sao nhỏ hơn cấp sao của cây thì mở khóa, các sao còn lại thì bị khóa và mờ 50%
		for(int j = 0;j<5;j++){
			if(j<global.GetComponent<GlobalControl>().ListStarOfPlant[i]){
				listStar[j].GetComponent<Button>().enabled = true;
				listStar[j].GetComponent<Image>().color = new Color(1,1,1,1);
			}else{
				listStar[j].GetComponent<Button>().enabled = false;
				listStar[j].GetComponent<Image>().color = new Color(0,0,0,0.5f);
			}
		}
		//update thông tin trong bảng
		UpdateViewInfoPlant();
		//set tên tầm đánh của cây thông qua bảng
		switch (listRangePlant[i]) {
		case -1:
			rangeText.text = "";
			break;
		case 0:
			rangeText.text = "Melee";
			break;
		case 1:
			rangeText.text = "Short";
			break;
		case 2:
			rangeText.text = "Normal";
			break;
		case 3:
			rangeText.text = "Long";
			break;
		case 4:
			rangeText.text = "Short 2 Directions";
			break;
		case 5:
			rangeText.text = "Normal 3 Directions";
			break;
		case 6:
			rangeText.text = "Short Wide Area";
			break;
		case 7:
			rangeText.text = "Melee Wide Area";
			break;
		case 8:
			rangeText.text = "Long Wide Area";
			break;
		}
		//set tốc độ đánh của cây thông qua bảng
		switch (listAttackSpeed[i]) {
		case 1:
			speedText.text = "Very Slow";
			break;
		case 2:
			speedText.text = "Slow";
			break;
		case 3:
			speedText.text = "Normal";
			break;
		case 4:
			speedText.text = "Fast";
			break;
		case 5:
			speedText.text = "Very Fast";
			break;
		case 6:
			speedText.text = "";
			break;
		case 7:
			speedText.text = "12s";
			break;
		case 8:
			speedText.text = plant.GetComponent<WindAttackControl>().cooldownAttack+" - "+Mathf.Abs(timeAttackDown)+"s";
			break;
		case 9:
			speedText.text = "Time Chew "+plant.GetComponent<CarniFlowerControl>().timeChew+"s - "+Mathf.Abs(timeChewDown)+"s";
			break;
		case 10:
			speedText.text = "10 - "+Mathf.Abs(timeAttackDown)+"s";
			break;
		case 11:
			speedText.text = plant.GetComponent<AttackBoundControl>().cooldownAttack+"s - "+Mathf.Abs(timeAttackDown)+"s";
			break;
		}

		au.PlayOneShot(listAudio[0],1);
	}
	//hàm chọn cấp số sao đầu vào là ic chọn sao
	public void ChooseStar(int star){
		// Does nothing until a plant card has been picked.
		if(plant!=null){
			if(listBoolChosenStar[star-1] == true){//nếu sao chọn là sao đã được chọn thì giảm xuống
				for(int i=1;i<star;i++){
					listStar[i].GetComponent<Image>().color = new Color(1,1,1,1);
					listBoolChosenStar[i] = false;
				}
			}else{//nếu sao chọn chưa được chọn thì tăng xuống
				for(int i=star;i<global.GetComponent<GlobalControl>().ListStarOfPlant[plant.GetComponent<PlantsControl>().IDPlant];i++){
					listStar[i].GetComponent<Image>().color = new Color(1,1,1,0.3f);
					listBoolChosenStar[i] = true;
				}
			}
			//set lại hết giá trị sau đó thêm lại theo sao
			healthUp = 0;
			damageUp = 0;
			lvEffectUp = 0;
			timeCreatedDown = 0;
			timeChewDown = 0;
			buffHealthUp = 0;
			healthCucurbitUP = 0;
			timeAttackDown = 0;
			UpStar(star);
			UpdateViewInfoPlant();
			au.PlayOneShot(listAudio[0],1);
		}
	}
	//hàm thêm chỉ số theo sao, đầu vào là cấp số sao
	public void AddIndexLvUp(int i){
		if(plant.GetComponent<PlantsControl>().kindIndex[i] == 0)
			damageUp += plant.GetComponent<PlantsControl>().addIndex[i];
		else if(plant.GetComponent<PlantsControl>().kindIndex[i] == 1)
			lvEffectUp += plant.GetComponent<PlantsControl>().addIndex[i];
		else if(plant.GetComponent<PlantsControl>().kindIndex[i] == 2)
			healthUp += plant.GetComponent<PlantsControl>().addIndex[i];
		else  if(plant.GetComponent<PlantsControl>().kindIndex[i] == 3)
			timeCreatedDown -= plant.GetComponent<PlantsControl>().addIndex[i];
		else if(plant.GetComponent<PlantsControl>().kindIndex[i] == 4)
			healthCucurbitUP += plant.GetComponent<PlantsControl>().addIndex[i];
		else if(plant.GetComponent<PlantsControl>().kindIndex[i] == 5)
			timeChewDown -= plant.GetComponent<PlantsControl>().addIndex[i];
		else if(plant.GetComponent<PlantsControl>().kindIndex[i] == 6)
			buffHealthUp += plant.GetComponent<PlantsControl>().addIndex[i];
		else if(plant.GetComponent<PlantsControl>().kindIndex[i] == 7)
			timeAttackDown -= plant.GetComponent<PlantsControl>().addIndex[i];
		else{
			timeAttackDown --;
		}
	}
	//hàm gọi up start
	public void UpStar(int lvStar){
		for(int i=0;i<lvStar;i++){
			AddIndexLvUp(i);
		}
	}
	//hàm update thông số của bảng hiện tại
	private void UpdateViewInfoPlant(){
		SwitchEffect(listEffectPlant[plant.GetComponent<PlantsControl>().IDPlant]);//switch kiểu hiệu ứng của đòn tấn công
		if(plant.GetComponent<CreateFruitControl>()==null){
			attackTitle.text = "Damage's Plant:";
			speedTitle.text ="Attack Speed:";
			skillTitle.text = "Plant's Skill:";
			// Plant 47 always shows 100 damage and ignores damageUp.
			if (plant.GetComponent<PlantsControl> ().IDPlant == 47) {//cây ice tree thì có đặt biệt ngoài lệ hồi
				attackText.text = "100";
			} else if (damageUp == 0)//check thêm damage đối với đã đang đạt nào
				attackText.text = "" + plant.GetComponent<PlantsControl>().plantDamage;//set text damage
			else
				attackText.text = "" + plant.GetComponent<PlantsControl> ().plantDamage + " + " + damageUp;//set text damage
		// check nếu cây nào có skill tấn công thì  update nếu khác thì set cost text bị lỗi hoặc trống 
			if (plant.GetComponent<PlantsControl> ().IDPlant == 42) {
				skillText.text = "Banana Slip 20%";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 14) {
				skillText.text = "Absorb Zombie Lv < 4";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 15) {
				skillText.text = "10s Heal 30 + "+buffHealthUp+" HP";

			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 20) {
				skillText.text = "Auto Heal Every 15s";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 24) {
				skillText.text = "Knock 100%";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 25) {
				skillText.text = "Prevent Zom's Bullet";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 26) {
				skillText.text = "Freeze Zombie When Die";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 27) {
				skillText.text = "Explode When Hit Zom";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 29) {
				skillText.text = "Hide In 60s";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 31) {
				skillText.text = "Prevent Fog, Slow";
				speedText.text = "10s - " + Mathf.Abs (timeAttackDown) + "s";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 32) {
				skillText.text = "Blow All Zombie Away";
				speedText.text = plant.GetComponent<WindAttackControl> ().cooldownAttack + " - " + Mathf.Abs (timeAttackDown) + "s";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 33) {
				skillText.text = "HP Cucurbit 300 + "+healthCucurbitUP;
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 47) {
				skillText.text = "Freeze Through";
				speedText.text = "12s - " + Mathf.Abs (timeAttackDown) + "s";
			} else {
				// Each effect level is worth 20%. lvEffect 2 with one bonus level reads "Slow 40%
				// + 20%". With neither, no skill is shown.
				if (lvEffectUp > 0) {
					skillText.text = effectString + " " + plant.GetComponent<PlantsControl> ().lvEffect * 20 + "% + " + lvEffectUp * 20 + "%";
				} else if (plant.GetComponent<PlantsControl> ().lvEffect > 0) {
					skillText.text = effectString + " " + plant.GetComponent<PlantsControl> ().lvEffect * 20 + "%";
				} else {
					skillText.text = "";
				}
			}
		}else{//nếu là cây tạo hạt
			attackTitle.text = "Damage's Bullet:";
			speedTitle.text ="Created Speed:";
			skillTitle.text = "Effect Bullet:";
			attackText.text = ""+plant.GetComponent<PlantsControl>().plantDamage;
			speedText.text = ""+plant.GetComponent<CreateFruitControl>().cooldownCreate+" - "+Mathf.Abs(timeCreatedDown)+"s / bullet";
			if (plant.GetComponent<PlantsControl> ().IDPlant == 13) {
				skillText.text = "Buff 100 Health";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 36) {
				skillText.text = "Attack Through";
			} else if (plant.GetComponent<PlantsControl> ().IDPlant == 44) {
				skillText.text = "Wide-Area Attack";
			} else {
				// A bullet plant with any listed effect shows that effect at a flat 100%.
				if (listEffectPlant [plant.GetComponent<PlantsControl> ().IDPlant] > -1) {
					skillText.text = effectString + " 100%";
				} else {
					skillText.text = "";
				}
			}
		}
		// nếu như kh phải là cây mano hoặc cây ice thì sẽ set lại máu nếu có up máu so với máu gốc
		if (plant.GetComponent<PlantsControl> ().IDPlant != 30 && plant.GetComponent<PlantsControl> ().IDPlant != 31) {
			if(healthUp == 0)
				healthText.text = ""+plant.GetComponent<PlantsControl>().maxHealth;
			else
				healthText.text = ""+plant.GetComponent<PlantsControl>().maxHealth+" + "+healthUp;

		} else {
			healthText.text = "Not Attacked";//nếu là cây mano thì set lại chữ k tấn công
			// không set lại máu tại vì hai cây ko có máu
		}
	}
//đầu vào là số thứ tự kiểu hiệu ứng tấn công, coi bảng hiệu ứng trên
	private void SwitchEffect(int i){
		switch(i){
		case 0:
			effectString = "Confuse";
			break;
		case 1:
			effectString = "Stun";
			break;
		case 2:
			effectString = "Freeze";
			break;
		case 3:
			effectString = "Slow";
			break;
		case 4:
			effectString = "Knock";
			break;
		case 5:
			effectString = "Empoison";
			break;
		case 6:
			effectString = "Burn";
			break;
		case 7:
			effectString = "Banana Slip";
			break;
		}
	}
	//detro lại menu chính
	public void Back(){
		au.PlayOneShot(listAudio[1],1);
		Invoke("DelayBack",0.3f);
	}
	//hàm quay về màn hình chọn cây
	private void DelayBack(){
		Application.LoadLevel("ChoosePlant");
	}
	//set lại button để chuyển trang dữa trang thông tin cây và zombie
	public void ChangeInfo(){
		if(zombieScene == false){
			zombieScene = true;
			titleHead.text = "+ INFO ZOMBIES +";
			changeInfo.GetComponentInChildren<Text>().text = "    Plant";
			buttonChangeInfo.GetComponent<Image>().color = new Color(0,1,0,0.9f);
			imageButtonZombie.enabled = false;
			imageButtonPlant.enabled = true;
			buttonChangeInfo.enabled = false;
			Invoke("DelayButtonChangeInfo",1);
			plantCardBoard.SetActive(false);
			zombieBoard.SetActive(true);
			potPlant.GetComponentInChildren<SpriteRenderer>().enabled = false;
			textInfoPlant.SetActive(false);
			starBoard.SetActive(false);
			textInfoZombie.SetActive(true);
			// The plant preview is destroyed on entering the zombie page. Leaving it destroys the
			// zombie preview, so only one model is ever on the stand.
			GameObject plantTemp = GameObject.FindGameObjectWithTag("Plant");
			if(plantTemp!=null)
				Destroy(plantTemp);
			lvZombie.enabled = true;
			// The argument selects which page's texts are blanked.
			HideInfo(true);
			au.PlayOneShot(listAudio[1],1);
		}else{
			zombieScene = false;
			titleHead.text = "+ INFO PLANTS +";
			changeInfo.GetComponentInChildren<Text>().text = "Zombie";
			buttonChangeInfo.GetComponent<Image>().color = new Color(1,0,0,0.9f);
			imageButtonZombie.enabled = true;
			imageButtonPlant.enabled = false;
			buttonChangeInfo.enabled = false;
			Invoke("DelayButtonChangeInfo",1);
			plantCardBoard.SetActive(true);
			zombieBoard.SetActive(false);
			potPlant.GetComponentInChildren<SpriteRenderer>().enabled = true;
			textInfoPlant.SetActive(true);
			starBoard.SetActive(true);
			textInfoZombie.SetActive(false);
			lvZombie.enabled = false;
			Destroy(zombie);
			HideInfo(false);
			au.PlayOneShot(listAudio[1],1);
		}
	}
	//hàm khóa nút chuyển trang trong 1s
	private void DelayButtonChangeInfo(){
		buttonChangeInfo.enabled = true;
	}
	//hàm load thông tin của zombie từ đầu ra là số thứ tự của zombie, coi bảng zombieS
	public void LoadInfoZombie(int i){
		Destroy(zombie);
		zombie = Instantiate(listZombie[i],new Vector2(posCreatPlant.transform.position.x,posCreatPlant.transform.position.y),Quaternion.identity) as GameObject;
		zombie.transform.localScale = new Vector3(1.5f,1.5f,1);
		// lvl is stored from 0, so it is shown plus one.
		lvZombie.text = "Level "+(zombie.GetComponent<ZombiesControl>().lvl+1);
		healthZombieText.text = ""+listZombieHealth[i];
		damageZombieText.text = ""+listZombieDamage[i];
		speedZombieText.text = ""+listZombieSpeed[i];

		switch(i){
		case 0:
			nameZombie.text = "Normal Zombie";
			introZombie.text= "Zombie with a suit vest and trousers, weak and wander around.";
			skillZombieText.text = "Weak";
			break;
		case 1:
			nameZombie.text = "Feces Zombie";
			introZombie.text= "Zombie with a shit on the head, looks much more aggressive.";
			skillZombieText.text = "Normal";
			break;
		case 2:
			nameZombie.text = "Toilet Zombie";
			introZombie.text= "Zombie with a toilet on the head, strong and brave.";
			skillZombieText.text = "Strong";
			break;
		case 3:
			nameZombie.text = "Young Zombie";
			introZombie.text= "Zombie with small body but very agile and dangerous.";
			skillZombieText.text = "Run Fast";
			break;
		case 4:
			nameZombie.text = "Dirty Zombie";
			introZombie.text= "Zombie with a shit on hand, ready to throw them towards you anytime.";
			skillZombieText.text = "Attack Remote By Shit";
			break;
		case 5:
			nameZombie.text = "Crawl Zombie";
			introZombie.text= "Zombie with disabled legs, must crawl to move, good at dodging bullet.";
			skillZombieText.text = "Crawl Avoid Bullet";
			break;
		case 6:
			nameZombie.text = "Suicide Zombie";
			introZombie.text= "Zombie always worn the bombs, ready to explode if he wants.";
			skillZombieText.text = "Suicide Bomber When Approach Plant";
			break;
		case 7:
			nameZombie.text = "Sporting Zombie";
			introZombie.text= "Zombie with a sport coat, long jump skills help him easy accessible prey.";
			skillZombieText.text = " Jump Far When Remain two-third HP";
			break;
		case 8:
			nameZombie.text = "Fat Zombie";
			introZombie.text= "Zombie with a big bump, looks very lazy and sleazy.";
			skillZombieText.text = "Very Strong";
			break;
		case 9:
			nameZombie.text = "Old Zombie";
			introZombie.text= "Zombie with long beard and a crutch, wander and not care things around.";
			skillZombieText.text = "Run Very Fast When Angry";
			break;
		case 10:
			nameZombie.text = "Petard Zombie";
			introZombie.text= "Zombie with blond hair, uses firecrackers, he looks very dangerous.";
			skillZombieText.text = "Attack Remote By Petard";
			break;
		case 11:
			nameZombie.text = "Worker Zombie";
			introZombie.text= "Zombie with miner profession, is still a great excavator.";
			skillZombieText.text = "Digging The Soil To Approach Your House";
			break;
		case 12:
			nameZombie.text = "Patient Zombie";
			introZombie.text= "Suffer from anemia, must regular blood transfusions to sustain life.";
			skillZombieText.text = "Auto Recuperate Every 6s";
			break;
		case 13:
			nameZombie.text = "Carpenter Zombie";
			introZombie.text= "With worn wooden plates, often precedes to protect the other zombies.";
			skillZombieText.text = "Using Shield To Against Bullet";
			break;
		case 14:
			nameZombie.text = "Captive Zombie";
			introZombie.text= "He have just escaped from jail, is zombie gang leader.";
			skillZombieText.text = "Kick Zombies (Lv1) Forward";
			break;
		case 15:
			nameZombie.text = "Very Fat Zombie";
			introZombie.text= "Zombies being overweight, he looks very slowly and heavily.";
			skillZombieText.text = "Strongest";
			break;
		case 16:
			nameZombie.text = "Farmer Zombie";
			introZombie.text= "Is a farmer in his hometown and being infected, he looks miserable.";
			skillZombieText.text = "Fly By Umbrella To Drop On The floor 1";
			break;
		case 17:
			nameZombie.text = "Clown Zombie";
			introZombie.text= "Zombies with a clown mask and puppet box, has spread terror everywhere.";
			skillZombieText.text = "Healing 10% HP For Others Every 10s";
			break;
		}
		au.PlayOneShot(listAudio[0],1);
	}
	//hàm ẩn bớt thông tin đầu vào với giá trị true thì bổ đi những chỉ số của cây, ngược lại
	private void HideInfo(bool plant){
		if(plant){
			healthText.text = "";
			attackText.text = "";
			speedText.text = "";
			rangeText.text = "";
			skillText.text = "";
			namePlant.text ="";
			introPlant.text = "";
			for(int i = 0;i<5;i++){
				listStar[i].GetComponent<Button>().enabled = false;
				listStar[i].GetComponent<Image>().color = new Color(0,0,0,0.5f);
			}
		}else{
			healthZombieText.text = "";
			damageZombieText.text = "";
			speedZombieText.text = "";
			skillZombieText.text = "";
			lvZombie.text="";
			nameZombie.text ="";
			introZombie.text = "";
		}
	}
}
