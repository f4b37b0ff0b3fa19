using UnityEngine;

/// <summary>A garden reward item: credits itself to the player.</summary>
public class ItemUpdateControl : MonoBehaviour {

}
