/*
 * Flash plays the parent's "RedFlash" animation and asks the parent ZombiesControl for sound 2.
 */
using UnityEngine;

public class ShieldControl : MonoBehaviour {
	
    public void Flash(){
        gameObject.GetComponentInParent<Animation>().Play("RedFlash");
        GetComponentInParent<ZombiesControl>().PlayAudio(2);
    }
}
