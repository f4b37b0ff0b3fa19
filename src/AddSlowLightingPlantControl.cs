/*
 * Slows each zombie entering the trigger, but only once the parent plant's growing flag is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddSlowLightingPlantControl : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Zombie") && !GetComponentInParent<PlantsControl>().growing) {
            other.GetComponentInParent<ZombiesControl>().SendMessage("SlowSpeed");
        }
    }
}
