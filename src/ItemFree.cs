using UnityEngine;

public class ItemFree : MonoBehaviour
{
	public bool freeDame;
	public bool freeDefend;
	public bool freeInvi;
	public bool freeMau;
	// Use this for initialization
	void Start ()
	{
		// All four free-item flags are set again each time this component starts.
		freeDame = true;
		freeDefend = true;
		freeInvi = true;
		freeMau = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

}
