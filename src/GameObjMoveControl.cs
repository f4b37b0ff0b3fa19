using UnityEngine;

/// <summary>Moves the reward shown at a win.</summary>
public class GameObjMoveControl : MonoBehaviour {

}
