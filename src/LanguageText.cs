using UnityEngine;

/// <summary>
/// This component has no behaviour; Start and Update are both empty.
/// </summary>
public class LanguageText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
