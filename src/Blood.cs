using UnityEngine;

public class Blood : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(this.gameObject, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
