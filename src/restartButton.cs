/*
 * On click, sets the time scale back to 1, which pauseButton leaves at 0, and loads the scene
 * named by scene.
 */
using UnityEngine;

public class restartButton : MonoBehaviour {

	public string scene;
	// Use this for initialization
	void Start () {
	}
	void OnClick()
	{
	
		Time.timeScale = 1;
		Application.LoadLevel(scene);


	}

}
