using UnityEngine;



/// <summary>
/// All of its methods have empty bodies; it adds nothing at runtime.
/// </summary>
public class ActiveFB : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
	}
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnInit()
    {
	
	}
}
