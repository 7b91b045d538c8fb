/*
 * Mutes all audio on click by setting the listener volume to 0, hiding this button and showing the
 * play-sound button.
 */
using UnityEngine;

public class btMute : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<UISprite>().enabled = false;
    }

    void OnClick()
    {
        AudioListener.volume = 0;
        GameObject.Find("playSound").GetComponent<UISprite>().enabled = true;
        gameObject.GetComponent<UISprite>().enabled = false;
    }
}
