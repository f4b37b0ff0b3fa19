/*
 * On touching a Plant, replaces itself with a cucurbit prefab at the plant's position, keeping the
 * bullet's rotation and parent.
 */
using UnityEngine;

public class BulletCucurbitControl: MonoBehaviour
{
    public GameObject cucurbitPrefab;

	void OnTriggerEnter2D(Collider2D other){

        if(other.CompareTag("Plant"))
        {
            GameObject cucurbitObject = Instantiate(cucurbitPrefab, other.transform.position, gameObject.transform.rotation) as GameObject;
            cucurbitObject.transform.parent = gameObject.transform.parent;
            Destroy(gameObject);
        }
        
    }
}
