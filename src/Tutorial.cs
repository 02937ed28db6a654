/*
 * Pauses game time while tutorial panels are shown, shows a car warning on trigger contact, loads
 * scenes, and runs a 3-2-1 countdown that keeps ticking while time is frozen by waiting on real
 * time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	public GameObject CarWarningPanel;
	public GameObject CountdownPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void showTut(GameObject tut)
	{
		// Time stays frozen until ResumeTime or the countdown sets timeScale back to 1.
		Time.timeScale = 0;
		tut.SetActive (true);
	}
	public void ResumeTime()
	{
		Time.timeScale = 1;
	}



	public void StartCount()
	{
		StartCoroutine(Countdown());

		Debug.Log("111");
	}
	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.name.Contains("car")) {
			Debug.Log ("ssss");
			CarWarningPanel.SetActive (true);
			Time.timeScale = 0;
			// Removes only this component, not its GameObject, so the warning cannot fire again.
			Destroy (this);
		}
	}

	public void Done()
	{
		Application.LoadLevel ("game");
	}

	public void restart()
	{
			Application.LoadLevel ("tut");
	}

	IEnumerator Countdown()
	{
		Debug.Log("1112");

		CountdownPanel.SetActive(true);

		Time.timeScale=0;

		CountdownPanel.GetComponent<Text>().text="3";
		Debug.Log("111333");


		yield return StartCoroutine(WaitRealtime(1));


		CountdownPanel.GetComponent<Text>().text="2";
	

		yield return StartCoroutine(WaitRealtime(1));

		CountdownPanel.GetComponent<Text>().text="1";



		yield return StartCoroutine(WaitRealtime(1));

		CountdownPanel.SetActive(false);
		Time.timeScale=1;

	}

	IEnumerator WaitRealtime(float seconds)
	{
		// Uses unscaled time because timeScale is 0 during the countdown, so scaled waits would
		// never finish.
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end)
			yield return null;
	}
}
