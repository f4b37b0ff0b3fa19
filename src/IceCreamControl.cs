using UnityEngine;

/// <summary>
/// Plant 26. Freeze sets off iceArea, a trigger that freezes every zombie in it (AddIceControl);
/// the plant does it by itself when it dies, and the training skill calls it.
/// </summary>
public class IceCreamControl : MonoBehaviour {
	public GameObject iceArea;
	public float timeIce = 0.5f;
	private bool frozeAtDeath;

	void Update () {
		if (!frozeAtDeath && GetComponent<PlantsControl> ().curHealth <= 0) {
			frozeAtDeath = true;
			Freeze ();
		}
	}

	public void Freeze () {
		GameObject ice = Instantiate (iceArea, transform.position, Quaternion.identity);
		Destroy (ice, timeIce);
	}
}
