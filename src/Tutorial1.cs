/*
 * Runs a 3-2-1 countdown on a text panel in slow motion, then restores normal speed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial1 : MonoBehaviour {
public GameObject CountdownPanel;
public void StartCount()
	{
		StartCoroutine(Countdown());
	}
IEnumerator Countdown()
	{
		
		CountdownPanel.SetActive(true);
		
		Time.timeScale=0.1f;
		
		CountdownPanel.GetComponent<Text>().text="3";
		
		
		// Waits in scaled time, so 0.1 game seconds at timeScale 0.1 takes about 1 real second per
		// digit.
		yield return new WaitForSeconds(0.1f);
		
		Debug.Log("111333");
		
		CountdownPanel.GetComponent<Text>().text="2";
		
		
		yield return new WaitForSeconds(0.1f);
		
		CountdownPanel.GetComponent<Text>().text="1";
		
		
		
		yield return new WaitForSeconds(0.1f);
		
		CountdownPanel.SetActive(false);
		Time.timeScale=1;
		
	}
}
