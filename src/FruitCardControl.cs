using UnityEngine;

/// <summary>
/// One of the five fruit cards of a battle; IDCard is the fruit it shows. Fruits 0-8, the rock (9)
/// and the bomb (10) are thrown by the gardener, the water bottle (11) fills the water and the
/// nutrition (12) heals the plants. Items 9-12 are also taken from the saved counts.
/// </summary>
public class FruitCardControl : MonoBehaviour {
	public int IDCard;

	public void PickFruit () {
		GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");
		GameObject global = GameObject.FindGameObjectWithTag ("Global");
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (canvas.GetComponent<CanvasControl> ().listFruitCount [IDCard] <= 0) {
			return;
		}
		canvas.GetComponent<CanvasControl> ().listFruitCount [IDCard]--;
		switch (IDCard) {
		case 9:
			global.GetComponent<GlobalControl> ().rock--;
			break;
		case 10:
			global.GetComponent<GlobalControl> ().bomb--;
			break;
		case 11:
			global.GetComponent<GlobalControl> ().waterBottle--;
			canvas.GetComponent<CanvasControl> ().AddWater ();
			break;
		case 12:
			global.GetComponent<GlobalControl> ().nutrition--;
			canvas.GetComponent<CanvasControl> ().AddHealthAll ();
			break;
		}
		if (IDCard < 11) {
			player.GetComponent<MainCharControl> ().fruitBulletPrefab = canvas.GetComponent<CanvasControl> ().listFruitBullet [IDCard];
			player.GetComponent<MainCharControl> ().isAttacking = true;
			// the cards rest while the gardener throws; the gloves outfit shortens it
			canvas.GetComponent<CanvasControl> ().HideFruitButton ();
			canvas.GetComponent<CanvasControl> ().Invoke ("UnhideFruitButton", canvas.GetComponent<CanvasControl> ().timeDelayPlayerAttack);
		}
		canvas.GetComponent<CanvasControl> ().UpdateViewFruit ();
	}
}
