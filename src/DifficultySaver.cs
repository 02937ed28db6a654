/*
 * Stores the chosen difficulty level in PlayerPrefs under "level".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DifficultySaver : MonoBehaviour {






	public void Hardness(int level = 0)
	{
		
		PlayerPrefs.SetInt("level",level);
	
	}

}
