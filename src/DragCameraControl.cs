using UnityEngine;

/// <summary>
/// On MainCamera. cameraOn 0: the player drags the camera left and right over the garden;
/// otherwise LoseGameControl moves it to posNewZombie, the zombie that got in.
/// </summary>
public class DragCameraControl : MonoBehaviour {
	public int cameraOn;
	public GameObject posNewZombie;
	public float minX = -6;
	public float maxX = 6;

	// called by the scene's drag event with the pointer's move in world units
	public void Drag (float distance) {
		if (enabled && cameraOn == 0) {
			float x = Mathf.Min (maxX, Mathf.Max (minX, transform.position.x - distance));
			transform.position = new Vector3 (x, transform.position.y, transform.position.z);
		}
	}
}
