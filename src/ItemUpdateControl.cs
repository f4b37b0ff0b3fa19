using UnityEngine;

/// <summary>
/// A reward item from the garden's gift box. It credits itself when it appears; the copy that
/// flies to a pot when an item is used is switched off first and credits nothing.
/// </summary>
public class ItemUpdateControl : MonoBehaviour {
	public int IDItem; // 0: growupDrug, 1: fertilizer, 2: medicine, 3: cafe, 4: gold 100, 5: gold 500

	void Start () {
		GameObject.FindGameObjectWithTag ("Canvas").GetComponent<CanvasGardenControl> ().UpdateViewItem (IDItem);
	}
}
