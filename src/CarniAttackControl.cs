/*
 * Handles the bite of a carnivorous plant through a trigger collider that sits under an object
 * with CarniFlowerControl. When the flower is not chewing, zombies below level 3 are destroyed
 * outright. Other zombies take 30 damage, or are destroyed if they have 30 health or less. Every
 * bite restarts the flower's chew timer, including eating a zombie bullet in the training stage.
 * OnTriggerStay2D lets a weak zombie that is still in range be eaten once chewing ends.
 */
using UnityEngine;

public class CarniAttackControl : MonoBehaviour {
	public GameObject bloodZombie;
	private GameObject canvas;
	// Use this for initialization
	void Start () {
		// Found by tag in Start; the bullet branch reads its CanvasTrainingStageControl.
		canvas = GameObject.FindGameObjectWithTag("Canvas");
	}
	
	
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Zombie"))
		{
			// A weak zombie met while the flower is chewing falls through to the health check
			// below. For example, a level 1 zombie with 50 health takes the 30-damage path and is
			// not destroyed.
			if (other.GetComponentInParent<ZombiesControl> ().lvl < 3 && !gameObject.GetComponentInParent<CarniFlowerControl> ().isChewing)
			{
				Destroy(other.transform.parent.gameObject);
			}
			else if (other.GetComponentInParent<ZombiesControl> ().curHealth > 30) 
			{
				other.GetComponentInParent<ZombiesControl>().SendMessage("SendDamage",30);
				Instantiate(bloodZombie,other.transform.position,transform.rotation);
			}
			else Destroy(other.transform.parent.gameObject);
			// This runs after any of the three zombie outcomes, so even a partial bite starts the
			// chew.
			gameObject.GetComponentInParent<CarniFlowerControl>().curTimeChew = gameObject.GetComponentInParent<CarniFlowerControl>().timeChew;
			gameObject.GetComponentInParent<CarniFlowerControl>().isChewing = true;
		}

		else if (other.CompareTag ("BulletZombie") && canvas.GetComponent<CanvasTrainingStageControl> () != null) {
			Instantiate(bloodZombie,transform.position,Quaternion.identity);
			canvas.GetComponent<CanvasTrainingStageControl>().AddScore(1);
			Destroy (other.gameObject);
			gameObject.GetComponentInParent<CarniFlowerControl>().curTimeChew = gameObject.GetComponentInParent<CarniFlowerControl>().timeChew;
			gameObject.GetComponentInParent<CarniFlowerControl>().isChewing = true;
		}
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.CompareTag("Zombie"))
		{
			// Catches a weak zombie that entered while the flower was chewing, once isChewing
			// turns false.
			if (other.GetComponentInParent<ZombiesControl> ().lvl < 3 && !gameObject.GetComponentInParent<CarniFlowerControl> ().isChewing)
			{
				gameObject.GetComponentInParent<CarniFlowerControl>().curTimeChew = gameObject.GetComponentInParent<CarniFlowerControl>().timeChew;
				gameObject.GetComponentInParent<CarniFlowerControl>().isChewing = true;
				Destroy(other.transform.parent.gameObject);
			}

		}
	}
}
