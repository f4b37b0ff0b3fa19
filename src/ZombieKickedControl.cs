/*
 * Pushes the parent object toward negative x at 4 units/s for 0.5 s after Kicked is called, then
 * clears the parent Animator's "Kicked" flag. Calling Kicked again during the push restarts the
 * 0.5 s.
 */
using UnityEngine;

public class ZombieKickedControl : MonoBehaviour {

    public bool wasKicked;
    public float timeKick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (wasKicked)
        {
            timeKick -= Time.deltaTime;
            transform.parent.GetComponent<Transform>().transform.Translate(Vector3.left * Time.deltaTime * 4f);
            if (timeKick < 0)
            {
                GetComponentInParent<Animator>().SetBool("Kicked", false);
                wasKicked = false;
            }
        }
	}

    public void Kicked()
    {
        wasKicked = true;
        timeKick = 0.5f;
        GetComponentInParent<Animator>().SetBool("Kicked", true);
    }
}
