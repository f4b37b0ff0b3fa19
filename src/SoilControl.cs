using UnityEngine;

public class SoilControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // A random upward kick of 100 to 149 on spawn.
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Random.Range(100,150)));
	}

}
