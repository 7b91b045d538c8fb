using UnityEngine;

public class playButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
}
