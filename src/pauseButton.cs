/*
 * On click, mutes all audio and freezes game time by setting the global time scale to 0, then
 * shows only the pause screen.
 */
using UnityEngine;

public class pauseButton : MonoBehaviour {
	public GameObject pauseScreen, scoreboardScreen, pedalScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClick()
	{
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
		pauseScreen.SetActive (true);
		scoreboardScreen.SetActive(false);
		pedalScreen.SetActive (false);

	}
}
