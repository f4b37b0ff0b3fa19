/*
 * A bomb that explodes on a timer rather than on contact. Start picks a random delay between
 * minTimeExp and maxTimeExp, and Explosive then spawns the explosive prefab carrying the damage
 * copied from the parent PlantsControl and removes the bomb.
 */
using UnityEngine;

public class BulletBombControl: MonoBehaviour
{
	public GameObject explosivePrefab;

	public float minTimeExp;

	public float maxTimeExp;

    public float plantDamage;

    void Start()
	{
        plantDamage = GetComponentInParent<PlantsControl>().plantDamage;

        // Float Random.Range includes both ends, so bounds of 1 and 3 give any delay from 1 to 3
        // s.
        float timeExp = Random.Range (minTimeExp, maxTimeExp);

		Invoke ("Explosive", timeExp);
		Invoke ("OutTransform", 0.2f);
	}

	void OutTransform()
	{
		transform.parent = null;
    }

	void Explosive()
	{
		GameObject explosiveObject = Instantiate (explosivePrefab, transform.position, transform.rotation) as GameObject;
		explosiveObject.transform.parent = transform.parent;
        explosiveObject.GetComponent<SmokeControl>().plantDamage = plantDamage;
        Destroy (gameObject);
	}
}
