// A stand-in for the ad service, not the service: it shows no ad and calls nothing, it only
// keeps whether the banner would show.
using UnityEngine;

public class AdsHandler : MonoBehaviour {

	public static AdsHandler Instance;
	public bool BannerShown;

	void Awake () {
		Instance = this;
	}

	public void ShowBanner () {
		BannerShown = true;
	}

	public void HideBanner () {
		BannerShown = false;
	}
}
