/*
 * Relays hits on a bin to the TargetTraningControl above it: SendDamage flashes red and plays
 * sound 0, while AddStun and AddPoison are passed straight through.
 */
using UnityEngine;

public class BinControl : MonoBehaviour
{
    Animation anim;

    void Start()
    {
        anim = GetComponent<Animation>();
    }

    void Update()
    {
        
    }

    public void SendDamage()
    {
        anim.Play("RedFlash");
        GetComponentInParent<TargetTraningControl>().PlayAudio(0);
    }

    public void AddStun()
    {
        GetComponentInParent<TargetTraningControl>().AddStun();
    }

    public void AddPoison()
    {
        GetComponentInParent<TargetTraningControl>().AddPoison();
    }
}
