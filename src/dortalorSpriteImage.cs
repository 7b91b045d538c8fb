/*
 * Each frame sets this object's sprite from the I2 Localization current language: Vietnamese gets
 * normalVI, English (United States) gets normalEN, and any other language leaves the sprite as it
 * was.
 */
using UnityEngine;
using I2.Loc;

public class dortalorSpriteImage : MonoBehaviour {
    public Sprite normalVI;
    public Sprite normalEN;
    private SpriteRenderer spr;
	void Update () {
        spr = GetComponent<SpriteRenderer>();
        if (LocalizationManager.CurrentLanguage == "Vietnamese")
        {
            spr.sprite = normalVI;
            spr.sprite.name = normalVI.name;
        }
        else if (LocalizationManager.CurrentLanguage == "English (United States)")
        {
            spr.sprite = normalEN;
        }
	}
	
}
