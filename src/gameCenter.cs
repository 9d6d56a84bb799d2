/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class gameCenter : MonoBehaviour {
   
    void Start () {
	
	}

    void Update () {
	
	}
}
