using UnityEngine;

public class StarterCarUnlocker : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// This runs on every scene start, so "car123" is always 1 after it.
		PlayerPrefs.SetInt ("car123", 1);
		PlayerPrefs.GetInt ("Item_1_Unlocked", 1);


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
