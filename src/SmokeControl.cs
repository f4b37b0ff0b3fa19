/*
 * Damages zombies and targets that enter its trigger and spawns blood at each one. The damage
 * comes from the parent PlantsControl when there is one; otherwise the inspector value stays.
 */
using UnityEngine;

public class SmokeControl : MonoBehaviour {
    public float plantDamage;
    public GameObject bloodZombie;
    public bool canResize;
	// Use this for initialization
	void Start () {
        if (GetComponentInParent<PlantsControl>() != null)
        {
            plantDamage = GetComponentInParent<PlantsControl>().plantDamage;
        }
        if (canResize) {
            GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
            // With canResize, the scale depends on the training canvas's powerIsSaved p as width
            // 2.6 − 2p and height 1.6 + 2p, so p = 0.5 gives 1.6 by 2.6.
            GetComponent<Transform>().localScale = new Vector2((2.6f - canvas.GetComponent<CanvasTrainingStageControl>().powerIsSaved * 2), (1.6f + canvas.GetComponent<CanvasTrainingStageControl>().powerIsSaved * 2)) ;
        }
        
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Zombie")){
            // Zombies receive damage through their parent ZombiesControl, targets through a
            // SendDamage message to their own object.
            other.GetComponentInParent<ZombiesControl>().SendMessage("SendDamage", plantDamage);
            Instantiate(bloodZombie, other.transform.position, transform.rotation);
        }
        if (other.CompareTag("Target")) {
            other.SendMessage("SendDamage", plantDamage);
            Instantiate(bloodZombie, other.transform.position, transform.rotation);
        }
    }
}
