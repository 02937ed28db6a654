/*
 * Counts racers passing through this trigger and shows the player's place out of twelve on the
 * menu.
 */
using UnityEngine;

public class RacePositionTracker : MonoBehaviour {

	public int Position = 0;
	private int lap = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (lap >= 12) {
			lap = 0;
			Position = 1;
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Contains ("AiOrPlayer")) {
			Position++;
			lap++;
			if (other.gameObject.name.Contains ("Player")) {
				// The player's own pass leaves its position unchanged.
				--Position;
				FindObjectOfType<MenuController> ().position.text = "Position " + Position.ToString () + "/12";
			}
		}
	}
}
