using UnityEngine;

public class wid : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplies 1778 by 805 every frame, so any other size change is overwritten.
		if(gameObject.GetComponent<UIWidget>() != null)
			gameObject.GetComponent<UIWidget> ().SetDimensions (1778, 805);

	}
}
