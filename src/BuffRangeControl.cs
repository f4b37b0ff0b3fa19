/*
 * Buffs plants that enter the trigger: each Plant-tagged collider gets AddHealth and a buff effect
 * at its position. The amount is the parent BuffControl's healthIndexAdded, or a fixed 100 when
 * playerBuff is set.
 */
using UnityEngine;

public class BuffRangeControl: MonoBehaviour
{
    public GameObject buffHealthPrefab;

    public bool playerBuff;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Plant"))
        {
            if (playerBuff == false)
            {
                other.SendMessage("AddHealth", gameObject.GetComponentInParent<BuffControl>().healthIndexAdded);
            }
            else
            {
                other.SendMessage("AddHealth", 100);
            }

            Instantiate(buffHealthPrefab, other.transform.position, other.transform.rotation);
        }
    }
}
