using UnityEngine;
using UnityEngine.UI;

public class ArmFlyControl : MonoBehaviour
{
    private float timeColor;

    private void Start()
    {
        // add force to the prefab
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-50, 10));
        // rotate the prefab
        gameObject.GetComponent<Transform>().Rotate(new Vector3(0, 0, 240));
        
        // the time of the color
        timeColor = 3f;
    }

    private void Update()
    {
        // fade out the prefab and all of its children
        timeColor -= Time.deltaTime;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, timeColor);
        // GetComponentsInChildren includes the root's own SpriteRenderer, so the root's colour is
        // set twice.
        foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>())
        {
            sr.color = new Color(1f, 1f, 1f, timeColor);
        }        
        if (timeColor < 0)
        {
            Destroy(gameObject);
        }
    }
}
