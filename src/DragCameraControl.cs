using UnityEngine;

/// <summary>On MainCamera: drags the camera while cameraOn is 0.</summary>
public class DragCameraControl : MonoBehaviour {
	public int cameraOn;
	public GameObject posNewZombie;
}
