using UnityEngine;

public class btPlaySound : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Restores volume to 0.5, not full volume, and swaps back to the "mute" button.
    /// </summary>
    void OnClick()
	{
        Debug.Log("a");
        AudioListener.volume = 0.5f;
		GameObject.Find("mute").GetComponent<UISprite>().enabled = true;
        gameObject.GetComponent<UISprite>().enabled = false;
	}
}
