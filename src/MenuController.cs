/*
 * Keeps the race's position label and end screens; ShowWinLoseScreen(true) activates WinScreen,
 * false LoseScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

	public Text position;
	public GameObject WinScreen;
	public GameObject LoseScreen;

	public void ShowWinLoseScreen (bool win) {
		if (win)
			WinScreen.SetActive (true);
		else
			LoseScreen.SetActive (true);
	}
}
