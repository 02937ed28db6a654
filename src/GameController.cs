using UnityEngine;

public class GameController : MonoBehaviour {

	public bool Go;

	// Use this for initialization
	void Start () {
		// The race starts with the scene; a countdown that sets timeScale 0 holds the cars until it ends.
		Go = true;
	}
}
