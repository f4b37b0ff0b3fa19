/*
 * Fills the training canvas labels for the tapped plant card, showing its stored high score
 * against its target and the bonus still available. It then records the card as the plant to train
 * and plays the selection sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlantCardInTrainingControl : MonoBehaviour {
	public int IDCard;
	private GameObject canvas;
	private GameObject global;
	public GameObject iconNew;
	
	public void LoadPlantCard () {
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
		global = GameObject.FindGameObjectWithTag ("Global");
		// IDCard indexes the global high score and bonus lists as well as the canvas target lists,
		// so every one of them needs an entry at that index.
		canvas.GetComponent<CanvasPlantTrainingControl> ().highScore.text = global.GetComponent<GlobalControl> ().ListHighScoreTrainingStage [IDCard] + " / " + canvas.GetComponent<CanvasPlantTrainingControl> ().listHighScore [IDCard];
		canvas.GetComponent<CanvasPlantTrainingControl> ().bonusRemaning.text = "" + (canvas.GetComponent<CanvasPlantTrainingControl> ().listMaxBonus [IDCard] - global.GetComponent<GlobalControl> ().ListBonusReceived [IDCard]);
		global.GetComponent<GlobalControl> ().IDPlantTraining = IDCard;
		//Play audio choose plant
		canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasPlantTrainingControl>().listAudio[0], 1.0F);
	}
}
