using UnityEngine;

/// <summary>
/// Lightning weather: a strike every timeLightning seconds blinds the garden, the dark layer at
/// alpha lvDark / 10 fading out over timeBlind seconds. lvDark is 4 or 7.
/// </summary>
public class DarkControl : MonoBehaviour {
	public int lvDark;
	public float timeLightning = 10;
	public float timeBlind = 3;
	private float timeColor;

	void Start () {
		Invoke ("Lightning", timeLightning);
	}

	void Update () {
		timeColor = Mathf.Max (0, timeColor - Time.deltaTime);
		GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, lvDark / 10f * timeColor / timeBlind);
	}

	void Lightning () {
		timeColor = timeBlind;
		Invoke ("Lightning", timeLightning);
	}
}
