using UnityEngine;
using UnityEngine.UI;

public class TutorialTrigger : MonoBehaviour {
    public GameObject tut;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		// Any collider entering fires this. Save writes the flag out at once.
		PlayerPrefs.SetInt ("fstime", 1);
		PlayerPrefs.Save ();
        tut.SetActive(true);
        // A time scale of 0 freezes physics and scaled time until something sets it back.
        Time.timeScale = 0f;
	}
}
