/*
 * Core plant behaviour. A placed plant starts out growing: it fades in over about ten seconds with
 * its animator and box collider off, then becomes a "Plant" on layer 9 and plays the grown sound.
 * Each frame it also checks the rectangle between the two sight points for zombies and stores the
 * result in isAttacking. Damage lowers health and destroys the plant at zero, which frees its pot.
 * Star level-ups apply stat boosts through AddIndexLvUp, which reads the parallel addIndex and
 * kindIndex lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlantsControl : MonoBehaviour {
	public string namePlant;
	public int IDPlant;
	/// <summary>
	/// Seconds spent growing; it sets the fade-in alpha, and growth ends once it passes 10.
	/// </summary>
	public float timeColor;
	public float maxHealth;
	public float curHealth;
	public float plantDamage;
	public Transform sightPointA;
	public Transform sightPointB;
	public LayerMask whatIsZombie;
	Animator anim;
	public bool isAttacking;
	/// <summary>
	/// Read by the defend, pot and potato code, which all ignore the plant until this turns false.
	/// </summary>
	public bool growing = true;
	public GameObject clock;
	public GameObject starSprite;
	public GameObject spRender;
	public GameObject canvas;
	public int star;
	public int maxStar;
	public int lvEffect;
	public AudioClip audioShoot;

	/// <summary>
	/// Parallel with kindIndex: entry i holds the amount, and kindIndex[i] holds which stat that
	/// amount raises at star level i.
	/// </summary>
	public List<int> addIndex = new List<int>();
	public List<int> kindIndex = new List<int>();

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
		// While growing, the animator stays off and the box collider is disabled below, so the
		// plant neither animates nor takes collider hits until Update ends growth.
		if (growing == true) {
			anim.enabled = false;
		}
		curHealth = maxHealth;
		if (gameObject.GetComponent<BoxCollider2D> () != null) {
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (growing == true) {
			timeColor += Time.deltaTime;
			foreach (SpriteRenderer spriteRenderer in spRender.GetComponentsInChildren<SpriteRenderer> ()) {
				// Alpha is timeColor / 10, so 5 seconds in gives 0.5, reaching full opacity around
				// the 10-second mark.
				spriteRenderer.color = new Color (1, 1, 1, (1f * timeColor) / 10f);
			}
			if (timeColor > 10f) {
				anim.enabled = true;
				clock.SetActive (false);
				gameObject.tag = "Plant";
				// Tag and layer change together here, so zombies find the plant only after it has
				// grown.
				gameObject.layer = 9;
				if (gameObject.GetComponent<BoxCollider2D> () != null) {
					gameObject.GetComponent<BoxCollider2D> ().enabled = true;
				}
				//Play audio done growunp
				if(canvas.GetComponent<CanvasControl>()!= null){
					canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[6], 1.0F);
				}
				growing = false;
			}
		}
		if (sightPointA != null && sightPointB != null) {
			// OverlapArea returns a collider or null, and the implicit conversion makes
			// isAttacking true whenever any collider on whatIsZombie lies inside the rectangle.
			isAttacking = Physics2D.OverlapArea (sightPointA.position, sightPointB.position, whatIsZombie);
		}
	}
	/// <summary>
	/// Flashes every Animation under spRender red and subtracts the damage; health at or below zero
	/// destroys the plant.
	/// </summary>
	void ApplyDamage(float zombieDamage) {
		foreach (Animation animation in spRender.GetComponentsInChildren<Animation> ()) {
			animation.Play ("RedFlash");
		}
		curHealth -= zombieDamage;
		if (curHealth <= 0) {
			DestroyPlant ();
		}
	}
	public void DestroyPlant(){
		gameObject.GetComponentInParent<PotsControl> ().planted = false;
		//Play audio destroy plant
		canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[2], 1.0F);
		// The pot is marked free at once, while the object itself is removed 0.3 seconds later.
		Destroy (gameObject, 0.3f);
	}

	/// <summary>
	/// i is the star level, and both lists need an entry at i. For example, kindIndex[i] = 3 with
	/// addIndex[i] = 2 cuts CreateFruitControl.cooldownCreate by 2. Kinds 3 to 9 expect the
	/// matching component on the plant, or on a child for kind 4. A kind outside 0 to 9 changes
	/// nothing.
	/// </summary>
	public void AddIndexLvUp(int i){
		//Damage
		if (kindIndex [i] == 0) {
			plantDamage += addIndex [i];
		//lvEffect
		} else if(kindIndex [i] == 1){
			lvEffect += addIndex [i];
		//maxHealth
		} else if(kindIndex [i] == 2){
			// Current health rises along with the maximum, so the boost does not leave the plant
			// proportionally more injured.
			curHealth += addIndex [i];
			maxHealth += addIndex [i];
		//Cooldown Create
		} else if(kindIndex [i] == 3){
			gameObject.GetComponent<CreateFruitControl> ().cooldownCreate -= addIndex [i];
		//Health Plant Defend in Cucurbit
		} else if(kindIndex [i] == 4){
			gameObject.GetComponentInChildren<CucurbitDefendControl> ().curHealth += addIndex [i];
			gameObject.GetComponentInChildren<CucurbitDefendControl> ().maxHealth += addIndex [i];
			curHealth += addIndex [i];
			maxHealth += addIndex [i];
		//Chew Zombie
		} else if(kindIndex [i] == 5){
			gameObject.GetComponent<CarniFlowerControl> ().timeChew -= addIndex [i];
		//Health Plant injury
		} else if(kindIndex [i] == 6){
			gameObject.GetComponent<BuffControl> ().healthIndexAdded += addIndex [i];
		//Cooldown Attack
		} else if(kindIndex [i] == 7){
			gameObject.GetComponent<WindAttackControl> ().cooldownAttack -= addIndex [i];
		//Speed Run Animation - fly
		} else if(kindIndex [i] == 8){
			// This kind ignores addIndex and always adds 0.2 to the animator speed.
			gameObject.GetComponent<Animator> ().speed += 0.2f;
		//Cooldown attack
		} else if(kindIndex [i] == 9){
			gameObject.GetComponent<AttackBoundControl> ().cooldownAttack -= addIndex [i];
		}
	}
	public void AddHealth(int health){
		curHealth += health;
		// Healing is capped at maxHealth: 80 plus 30 with a maximum of 100 ends at 100.
		curHealth = Mathf.Min (curHealth, maxHealth);
		//Play audio add health
		canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasControl>().listAudioControl[10], 0.2F);
	}
}
