// Stand-in for the advert service (not a real advert SDK): no network, no advert is ever shown. It
// only records that an interstitial was requested and shown, so the hub runs as it would offline.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public int requested;
	public int shown;

	public void RequestInterstitial() {
		requested++;
	}

	public void ShowInterstitial() {
		shown++;
	}
}
