/*
 * Holds the plant placed in a garden pot and that pot's ID.
 */
using UnityEngine;

public class PotGardenControl : MonoBehaviour {
	public GameObject plantChild;
	public int IDPot;
}
