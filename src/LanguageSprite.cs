/*
 * Shows the normalVI sprite when the PlayerPrefs key L2 is 0 and normalEN for any other value.
 * Start stores the key back as 0 or 1. Update reapplies the choice every frame while check is
 * false, so a change to L2 shows at once.
 */
using UnityEngine;

public class LanguageSprite : MonoBehaviour {
    
    public Sprite normalVI,normalEN;
    UISprite spr;
    bool check;
    // Use this for initialization
    void Start () {
	    spr = GetComponent<UISprite>();
        check = false;
        if (PlayerPrefs.GetInt("L2") == 0) {
            spr.spriteName = normalVI.name;
            PlayerPrefs.SetInt("L2", 0);
        }
        else {
            spr.spriteName = normalEN.name;
            PlayerPrefs.SetInt("L2", 1);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!check) {
            if (PlayerPrefs.GetInt("L2") == 0) {
                spr.spriteName = normalVI.name;
            }
            else {
                spr.spriteName = normalEN.name;
            }
        }
	}
    
}
