using UnityEngine;

public class Backgroundlv3 : MonoBehaviour {
    public GameObject bg3;

	// Use this for initialization
	void Start () {
        bg3.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
