using UnityEngine;

/// <summary>
/// Switched on for a part that dropped off a zombie: it falls (its Rigidbody2D), fades out over
/// timeFall seconds and is removed.
/// </summary>
public class FallHandControl : MonoBehaviour {
	public float timeFall = 2;
	private float timeColor;

	void Start () {
		timeColor = timeFall;
		foreach (Collider2D col in GetComponentsInChildren<Collider2D> ()) {
			col.enabled = false;
		}
	}

	void Update () {
		timeColor -= Time.deltaTime;
		foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer> ()) {
			sr.color = new Color (sr.color.r, sr.color.g, sr.color.b, timeColor / timeFall);
		}
		if (timeColor < 0) {
			Destroy (gameObject);
		}
	}
}
