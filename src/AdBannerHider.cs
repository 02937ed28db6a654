using UnityEngine;

public class AdBannerHider : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // This skips hiding when there is no AdsHandler instance, so the scene still starts.
        if (AdsHandler.Instance != null)
            AdsHandler.Instance.HideBanner();

    }

    // Update is called once per frame
    void Update () {
	
	}
}
