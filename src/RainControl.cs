/*
 * Runs a rain effect. Every 0.3 seconds it spawns three splashes at random points inside the
 * rectangles spanned by posA/posB, posC/posD and posE/posF. When lvRain is above zero it also
 * drops a rock above the first rectangle every lvRain seconds. Every 10 seconds it picks a new
 * target angle and turns rainFallPos toward it at one degree per second. The audio source is
 * switched on three seconds after start.
 */
using UnityEngine;
using System.Collections;

public class RainControl : MonoBehaviour {
	public GameObject rainExplosion;
	public GameObject rockPrefab;
	public GameObject rainFallPos;
	/// <summary>
	/// Running total of the angle applied to rainFallPos, kept here because the transform is never
	/// read back.
	/// </summary>
	public float rotateZ;
	/// <summary>
	/// 0 means idle, 1 means turning up toward rd, and 2 means turning down toward rd.
	/// </summary>
	int canRotate;
	float rd;
	public Transform posA;
	public Transform posB;
	public Transform posC;
	public Transform posD;
	public Transform posE;
	public Transform posF;
	public int lvRain;
	bool canFallRock = true;
	bool canExplode = true;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its upper bound, so this delay is always 10 seconds.
		Invoke ("ChangeDirectionRain",Random.Range(10,11));
		Invoke ("EnableAudio", 3);
	}
	
	// Update is called once per frame
	void Update () {
		// canExplode keeps one splash timer running at a time, as canFallRock does for rocks.
		if (canExplode == true) {
			StartCoroutine (RainExplosion ());
			canExplode = false;
		}
		// A higher lvRain means a longer wait between rocks: lvRain 3 drops one rock every 3
		// seconds.
		if (canFallRock == true && lvRain > 0) {
			StartCoroutine (RockFall ());
			canFallRock = false;
		}

		if(canRotate == 1){
			if(rotateZ < rd){
				// Rotation is deltaTime degrees per frame, which comes to one degree per second,
				// and rotateZ adds the same amount so the two stay in step.
				rainFallPos.GetComponent<Transform>().Rotate (0, 0, Time.deltaTime);
				rotateZ += Time.deltaTime;
			}else{
				canRotate = 0;
			}
		}
		if (canRotate == 2) {
			if(rotateZ > rd){
				rainFallPos.GetComponent<Transform>().Rotate (0, 0, -Time.deltaTime);
				rotateZ -= Time.deltaTime;
			}else{
				canRotate = 0;
			}
		}
	}

	IEnumerator RainExplosion(){
		yield return new WaitForSeconds (0.3f);
		Instantiate(rainExplosion, new Vector3(Random.Range(posA.transform.position.x, posB.transform.position.x),
		                                       Random.Range(posA.transform.position.y, posB.transform.position.y)), Quaternion.identity);
		Instantiate(rainExplosion, new Vector3(Random.Range(posC.transform.position.x, posD.transform.position.x),
		                                       Random.Range(posC.transform.position.y, posD.transform.position.y)), Quaternion.identity);
		Instantiate(rainExplosion, new Vector3(Random.Range(posE.transform.position.x, posF.transform.position.x),
		                                       Random.Range(posE.transform.position.y, posF.transform.position.y)), Quaternion.identity);
		canExplode = true;
	}
	IEnumerator RockFall(){
		yield return new WaitForSeconds (lvRain);
		// Rocks appear 7 units above posA, at a random x between posA and posB.
		Instantiate (rockPrefab, new Vector3 (Random.Range (posA.transform.position.x, posB.transform.position.x), posA.transform.position.y + 7), Quaternion.identity);
		canFallRock = true;
	}
	//Doi huong mua
	void ChangeDirectionRain(){
		// Integer range, so rd runs from -15 to 14. When rd equals rotateZ the else branch picks
		// direction 2, and that stops on the next frame because rotateZ is not greater than rd.
		rd = Random.Range (-15, 15);
		if (rotateZ < rd) {
			canRotate = 1;
		} else {
			canRotate = 2;
		}
		// Rescheduling itself keeps the direction changes going for the object's lifetime.
		Invoke ("ChangeDirectionRain", Random.Range (10, 11));
	}
	void EnableAudio(){
		GetComponent<AudioSource> ().enabled = true;
	}

}
