/*
 * Switches on the assigned light ten seconds after start, and plays the parent PlantsControl's
 * shoot clip through its canvas audio source when the tagged canvas has a CanvasControl.
 */
using UnityEngine;

public class LightPlantControl : MonoBehaviour {
	public GameObject light;
	private GameObject canvas;
	private void Start () {
		canvas = GameObject.FindGameObjectWithTag("Canvas");
		Invoke("StartLight",10);
	}
	private void StartLight()
	{
		light.SetActive(true);
	}
	public void PlayAudio()
	{
		if(canvas.GetComponent<CanvasControl>() != null)
		{
			GetComponentInParent<PlantsControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponentInParent<PlantsControl>().audioShoot,1);
		}
	}
}
