using UnityEngine;

public class rot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins clockwise at 500 degrees per second regardless of frame rate.
		transform.Rotate (0f,0f,-500f*Time.deltaTime);
	}
}
