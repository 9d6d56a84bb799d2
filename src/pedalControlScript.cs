/*
 * Prints a fixed message and the pedalType flag when its collider receives a mouse press.
 */
using UnityEngine;

public class pedalControlScript : MonoBehaviour {
	public bool pedalType;
	// Use this for initialization
	void Start () {
	
	}
	private void OnMouseDown(){
		print("hello world");
		print(pedalType);
	}
}
