using UnityEngine;

public class cameraScript : MonoBehaviour {

	public Transform followObject;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// At z = -16 the camera sits 6.5 above; each unit further back adds 0.5.
		float newPos = followObject.position.y + 6.5f - (16 + transform.position.z) * 0.5f;
		transform.position = new Vector3(transform.position.x, newPos, transform.position.z);
	}
}
