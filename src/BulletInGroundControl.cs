/*
 * Handles a fruit projectile in a training stage. After landing on Ground it freezes, fades out
 * over 3 s, and then credits its IDFruit to CanvasControl, if the canvas has one, before
 * vanishing. Hitting Target or Global scores a point, and TargetOut knocks the fruit down with a
 * different sound. Every path reads the Canvas-tagged object found in Start.
 */
using UnityEngine;

public class BulletInGroundControl : MonoBehaviour {

    public bool isGrounded;

	private float timeColor;

    public int IDFruit;

    private Rigidbody2D rgbd;

    private GameObject canvas;

	// Use this for initialization
	void Start () {
        rgbd = GetComponent<Rigidbody2D>();
		timeColor = 3;
        canvas = GameObject.FindGameObjectWithTag("Canvas");
    }
	
	// Update is called once per frame
	void Update () {
        if (isGrounded)
        {
            timeColor = timeColor - Time.deltaTime;
			// Alpha is timeColor/3, so 1.5 s left gives 0.5 opacity, and it reaches 0 as the timer
			// runs out.
			GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f *timeColor/3);

			if(timeColor < 0)
			{
				// Fruit is credited only where the canvas has CanvasControl; elsewhere the fruit
				// just disappears.
				if (canvas.GetComponent<CanvasControl> () != null) {
					canvas.GetComponent<CanvasControl>().AddFruits(IDFruit);
				}
				Destroy (gameObject);
			}
        }
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag ("Ground")) 
		{
			isGrounded = true;
            rgbd.constraints = RigidbodyConstraints2D.FreezeAll;
            rgbd.constraints = RigidbodyConstraints2D.FreezeAll;
            // Disabling the collider keeps a landed fruit from triggering the Target or TargetOut
            // branches while it fades.
            GetComponent<CircleCollider2D>().enabled = false;
		} else if(other.CompareTag("Target"))
        {
            canvas.GetComponent<CanvasTrainingStageControl>().AddScore(1);
			other.GetComponentInChildren<Animation>().Play("RedFlash");
			// Target and Global both play listAudioObject[8], while TargetOut plays [7].
			canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[8], 1f);
			Destroy(gameObject);
		}else if (other.CompareTag ("TargetOut")) 
		{
			
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
			gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0f, -100f));
			gameObject.GetComponent<CircleCollider2D> ().enabled = false;
			canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[7], 1f);
			Destroy (gameObject, 0.6f);
		} else if (other.CompareTag ("Global")) 
		{
			canvas.GetComponent<CanvasTrainingStageControl>().AddScore(1);
			// With isTrigger off the fruit collides physically with Global for the second before
			// it is removed.
			GetComponent<CircleCollider2D>().isTrigger = false;
			canvas.GetComponent<AudioSource>().PlayOneShot(canvas.GetComponent<CanvasTrainingStageControl>().listAudioObject[8], 1f);
			Destroy(gameObject, 1f);
		}
	}
}
