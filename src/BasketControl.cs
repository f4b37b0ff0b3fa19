/*
 * Moves a basket left every frame at speed times (speedBasket + 6 × power), both values read from
 * the canvas's CanvasTrainingStageControl; Stop pauses it for three seconds.
 */
using UnityEngine;

public class BasketControl : MonoBehaviour
{
    GameObject canvas;
    public int speed;
    bool isStopping;

    void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
    }

    void Update()
    {
        if (!isStopping)
        {
            // Example: speed 2, speedBasket 1 and power 0.5 give 2 × 4 = 8 units per second.
            transform.Translate(Vector2.left * speed * (canvas.GetComponent<CanvasTrainingStageControl>().speedBasket + canvas.GetComponent<CanvasTrainingStageControl>().power * 6) * Time.deltaTime);
        }
    }

    public void Stop()
    {
        isStopping = true;
        // Each call schedules its own CancelStop, so a second Stop made during a pause ends when
        // the first call's timer runs out.
        Invoke("CancelStop", 3f);
    }

    void CancelStop()
    {
        isStopping = false;
    }
}
