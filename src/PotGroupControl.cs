/*
 * Parent of a set of pots. It holds the pot list, the plant prefabs and the star sprites that its
 * child pots read, and it resets tags and highlights across the whole group. potIsChosing is set
 * by the pots while one of them is showing its action icons.
 */
using UnityEngine;
using System.Collections.Generic;

public class PotGroupControl : MonoBehaviour {

	public List<GameObject> ListPot= new List<GameObject>();
	public List<GameObject> ListPlant= new List<GameObject>();
	public List<Sprite> ListStar= new List<Sprite>();
	private GameObject canvas;
	public bool potIsChosing;
	// Use this for initialization
	void Start () {
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
	}
	
	public void ControlTagGroup(){
		for (int i = 0; i < ListPot.Count; i++) {
			// Every pot goes back to "Pot", which clears any "ChosenPot" tag before a new pot
			// takes it.
			ListPot [i].tag = "Pot";
		}
	}
	public void ControlColorGroup(bool isActive){
		for (int i = 0; i < ListPot.Count; i++) {
			if (isActive == true) {
				if (ListPot [i].GetComponent<PotsControl> ().planted == false) {
					//pick pot for training
					if(canvas.GetComponent<CanvasControl>().STTIsPicking >= 27 && canvas.GetComponent<CanvasControl>().STTIsPicking <= 31){
						if(ListPot [i].GetComponent<PotsControl> ().isLand == true){
							ListPot [i].GetComponent<Animation> ().Play ("GreenFlash");
						}
					}else{
						if(ListPot [i].GetComponent<PotsControl> ().isLand == false){
							ListPot [i].GetComponent<Animation> ().Play ("GreenFlash");
							ListPot [i].GetComponent<RectTransform> ().localScale = new Vector3 (0.75f,0.5f,1);
						}
					}
				}
			} else {
				// Switching off resets every pot, planted or not, and returns the non-land pots to
				// their 0.6 x 0.4 scale.
				ListPot [i].GetComponent<Animation> ().Play ("NoneFlash");
				if(ListPot [i].GetComponent<PotsControl> ().isLand == false){
					ListPot [i].GetComponent<RectTransform> ().localScale = new Vector3 (0.6f,0.4f,1);
				}
			}
		}
	}
}
