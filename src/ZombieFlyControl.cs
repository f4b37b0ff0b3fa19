/*
 * Tracks a single balloon flight through trigger markers. PointFly starts it: the zombie stops
 * moving, isFlying and baloonHasUsed are set, and listAudioZombie[10] plays. PointEndFly ends a
 * flight in progress with listAudioZombie[11]. If fallWhenDie is set and the zombie dies while
 * flying, Update drops a falling hand prefab at the right arm, hides the arm and hand sprites, and
 * moves the zombie down at 3 units per second.
 */
using UnityEngine;

public class ZombieFlyControl : MonoBehaviour
{
    public bool fallWhenDie;
    public GameObject handFall;

    void Update()
    {
        if(fallWhenDie == true && gameObject.GetComponent<ZombiesControl>().isDied == true && gameObject.GetComponent<ZombiesControl>().isFlying == true)
        {
            if(gameObject.GetComponent<ZombiesControl>().armRight != null)
            {
                Instantiate(handFall, gameObject.GetComponent<ZombiesControl>().armRight.transform.position, Quaternion.identity);
                gameObject.GetComponent<ZombiesControl>().armRight.GetComponent<SpriteRenderer>().enabled = false;
                gameObject.GetComponent<ZombiesControl>().handRight.GetComponent<SpriteRenderer>().enabled = false;
                // Clearing isFlying ends this branch from the next frame on. So when armRight
                // exists, the downward move runs for one frame only; when armRight is null, the
                // zombie keeps sinking while isFlying stays true.
                gameObject.GetComponent<ZombiesControl>().isFlying = false;
            }

            transform.Translate(Vector3.down * Time.deltaTime * 3);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // baloonHasUsed allows only one flight, even if the zombie passes another PointFly marker.
        if (other.CompareTag("PointFly") && gameObject.GetComponentInParent<ZombiesControl>().baloonHasUsed == false)
        {
            gameObject.GetComponentInParent<ZombiesControl>().isMoving = false;
            gameObject.GetComponentInParent<ZombiesControl>().isFlying = true;
            gameObject.GetComponentInParent<ZombiesControl>().baloonHasUsed = true;
            GetComponentInParent<ZombiesControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponentInParent<ZombiesControl>().canvas.GetComponent<CanvasControl>().listAudioZombie[10], 1f);
        }
        // The end marker only has an effect while the zombie is flying, so the sound does not play
        // for zombies that are walking by.
        if(other.CompareTag("PointEndFly") && gameObject.GetComponentInParent<ZombiesControl>().isFlying == true)
        {
            gameObject.GetComponentInParent<ZombiesControl>().isFlying = false;
            GetComponentInParent<ZombiesControl>().canvas.GetComponent<AudioSource>().PlayOneShot(GetComponentInParent<ZombiesControl>().canvas.GetComponent<CanvasControl>().listAudioZombie[11], 1f);
        }
    }
}
