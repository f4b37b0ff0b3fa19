using UnityEngine;

/// <summary>The garden's 33 pots (tagged GroupPot) and the plant prefabs by id.</summary>
public class GroupPotGardenControl : MonoBehaviour {
	public GameObject[] listPosPot = new GameObject[33];
	public GameObject[] listPlants = new GameObject[48];

	public void UpdateDateWater () {
	}

	public void Water () {
	}
}
