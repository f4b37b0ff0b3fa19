using UnityEngine;

/// <summary>
/// Moves its object at speed for timeMove seconds once enabled: the reward of a won stage rises
/// with the camera.
/// </summary>
public class GameObjMoveControl : MonoBehaviour {
	public Vector2 speed = new Vector2 (0, 1 / 1.5f);
	public float timeMove = 3;

	void Update () {
		if (timeMove > 0) {
			timeMove -= Time.deltaTime;
			transform.Translate (speed * Time.deltaTime);
		}
	}
}
