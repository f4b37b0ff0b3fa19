using UnityEngine;

/// <summary>A zombie part that dropped off and falls away.</summary>
public class FallHandControl : MonoBehaviour {

}
