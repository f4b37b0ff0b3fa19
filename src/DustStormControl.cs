using UnityEngine;

/// <summary>
/// The fog of a dust storm (tagged DustStorm). The wind (WindControl) sends Move, and the fog
/// drifts away to the right for timeMove seconds.
/// </summary>
public class DustStormControl : MonoBehaviour {
	public float speed = 3;
	public float timeMove = 3;
	private float timeLeft;

	void Update () {
		if (timeLeft > 0) {
			timeLeft -= Time.deltaTime;
			transform.Translate (Vector2.right * speed * Time.deltaTime);
		}
	}

	public void Move () {
		timeLeft = timeMove;
	}
}
