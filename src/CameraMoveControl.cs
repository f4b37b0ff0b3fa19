/*
 * Slides the camera horizontally toward a target x set by CameraMove, going right at 4 units/s and
 * left at 5. It stops once it reaches or passes the target, so it can overshoot by up to one
 * frame's step.
 */
using UnityEngine;

public class CameraMoveControl : MonoBehaviour {
    public bool isMovingRight, isMovingLeft;

    private float posMove;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (isMovingRight) 
		{
			if (gameObject.transform.position.x < posMove) 
			{
				gameObject.transform.Translate(Vector2.right * Time.deltaTime * 4);
			}else 
			{
				isMovingRight = false;
			}
		} else if(isMovingLeft) {
			if(gameObject.transform.position.x > posMove) 
			{
				gameObject.transform.Translate(Vector2.left * Time.deltaTime * 5);
			} else 
			{
				isMovingLeft = false;
			}
		}
	}

	public void CameraMove(float i)
    {
		// An equal x counts as left, and Update then finds x not greater than the target and
		// clears the flag without moving.
		if(gameObject.transform.position.x < i)
        {
			isMovingRight = true;
		} else 
		{
			isMovingLeft = true;
		}
		posMove = i;
	}
}
