using UnityEngine;

public class QuangCao : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnGUI ()
	{
		
	}

}
