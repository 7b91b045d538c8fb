using UnityEngine;

public class unlockLV : MonoBehaviour
{
    public bool getLV2, getLV3;
	// Use this for initialization
    void Awake() 
    {
        // Both flags are reset in Awake, overriding any Inspector values.
        getLV2 = false;
        getLV3 = false; 
    }
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
