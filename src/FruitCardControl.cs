using UnityEngine;

/// <summary>A fruit card of the battle: IDCard is the fruit it throws.</summary>
public class FruitCardControl : MonoBehaviour {
	public int IDCard;

	public void PickFruit () {
	}
}
