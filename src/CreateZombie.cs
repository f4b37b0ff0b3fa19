using UnityEngine;

/// <summary>On the object tagged Portal: brings the stage's zombies.</summary>
public class CreateZombie : MonoBehaviour {

}
