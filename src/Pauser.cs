using UnityEngine;

public class Pauser:MonoBehaviour
{

	bool paused;

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.P))
			paused = !paused;
		if (paused)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
	}
}
