using UnityEngine;

/// <summary>
/// Start and Update are both empty; the component does nothing.
/// </summary>
public class newa : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	}
}
