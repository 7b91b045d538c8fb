using UnityEngine;

public class background : MonoBehaviour {

	public GameObject cam;
	PlayerController pc;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		cam = GameObject.Find ("Main Camera");
		// Follows the camera on x only; y and z keep their scene values.
		transform.position = new Vector3 (cam.transform.position.x, transform.position.y, transform.position.z);
	}
}
