/*
 * Passes plantDamage to each zombie the bullet touches through SendDamage; this code does not
 * destroy the bullet.
 */
using UnityEngine;

public class ChilliBulletControl : MonoBehaviour {
	public float plantDamage;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Zombie"))
		{
			other.GetComponentInParent<ZombiesControl>().SendMessage("SendDamage",plantDamage);
		}
	}
}
