/*
 * Fades a sprite over three seconds, with alpha following the remaining time, then destroys the
 * object.
 */
using UnityEngine;

public class BlurGOControl : MonoBehaviour
{
    float timeColor = 3;

    void Update()
    {
        timeColor -= Time.deltaTime;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 * timeColor);
        if (timeColor < 0)
        {
            Destroy(gameObject);
        }
    }
}
