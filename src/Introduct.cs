/*
 * Plays an intro slideshow by enabling each UISprite in bg in turn every 2.5 seconds, then loads
 * the "startGame" scene.
 */
using UnityEngine;

public class Introduct : MonoBehaviour {
    private float timer;
    public GameObject[] bg;
    private int i;
    public GameObject daNgonNgu;
	// Use this for initialization
	void Start () {
        // bg[0] is treated as the slide already visible; i indexes the next slide to show.
        i = 1;
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if(timer >= 2.5f && i < bg.Length)
        {
            bg[i-1].GetComponent<UISprite>().enabled = false;
            bg[i].GetComponent<UISprite>().enabled = true;
            timer = 0f;
            i++;
        }
        // With three slides, bg[1] shows at 2.5 s, bg[2] at 5 s (i becomes 3), and the scene loads
        // at 7.5 s.
        if(i == bg.Length && timer >= 2.5f)
        {
            Application.LoadLevel("startGame");
        }
	}
}
