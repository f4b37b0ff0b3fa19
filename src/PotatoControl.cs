/*
 * Lets a potato plant hide when its health drops below a tenth of its maximum. Hiding sets the
 * animator to its hidden state and turns the box collider off. After timeHide seconds the plant
 * comes back at full health.
 */
using UnityEngine;


public class PotatoControl : MonoBehaviour {
	bool canHide;
	public int timeHide;

	void Start(){
		canHide = true;
	}
	void Update(){
		if (GetComponent<PlantsControl> ().curHealth < GetComponent<PlantsControl> ().maxHealth/10 && canHide == true) {
			Hide ();
		}
	}
	public void Hide(){
		GetComponent <Animator> ().SetBool ("Hide",true);
		GetComponent<BoxCollider2D> ().enabled = false;
		//Play audio
		GetComponentInParent<PlantsControl> ().canvas.GetComponent<AudioSource> ().PlayOneShot (GetComponentInParent<PlantsControl> ().audioShoot, 1.0F);
		Invoke ("UnHide", timeHide);
		// canHide stays false until UnHide runs, so Update cannot hide it again while it is
		// hidden. For example, with maxHealth 200 the plant hides once health falls under 20.
		canHide = false;
	}
	void UnHide(){
		GetComponent<PlantsControl> ().curHealth = GetComponent<PlantsControl> ().maxHealth;
		GetComponent<BoxCollider2D> ().enabled = true;
		GetComponent <Animator> ().SetBool ("Hide",false);
		//Play audio
		GetComponentInParent<PlantsControl> ().canvas.GetComponent<AudioSource> ().PlayOneShot (GetComponentInParent<PlantsControl> ().audioShoot, 1.0F);
		canHide = true;
	}
}
