/*
 * On click, calls startGame on the carScript of the object named "car", then hides the pause
 * screen.
 */
using UnityEngine;

public class resumeButton : MonoBehaviour {
	public GameObject pauseScreen, scoreboardScreen, pedalScreen;


	// Use this for initialization
	void Start () {
		
	}

	void OnClick()
	{

		GameObject.Find ("car").GetComponent<carScript>().startGame();
		pauseScreen.SetActive(false);
	}

}
