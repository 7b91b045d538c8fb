/*
 * Swaps the sprite names on the UIButton of the same GameObject between two sprite sets, based on
 * the current I2 Localization language. Start picks the VI set when the language is exactly
 * "English (United States)" and the EN set when it is "Vietnamese". The first Update then applies
 * the reverse pairing once, so from the first frame on, Vietnamese shows the VI set and English
 * shows the EN set. Any other language leaves the button's sprites as they were.
 */
using UnityEngine;

public class DFTImageButton : MonoBehaviour
{
    public Sprite normalVI;
    public Sprite hoverVI;
    public Sprite pressVI;
    public Sprite disableVI;
    
    public Sprite normalEN;
    public Sprite hoverEN;
    public Sprite pressEN;
    public Sprite disableEN;

    /// <summary>
    /// Fetched in Start; Update dereferences it, so a UIButton must sit on this GameObject.
    /// </summary>
    UIButton btn;
    /// <summary>
    /// Cleared in Start and set on the first Update, so the language check in Update runs only
    /// once.
    /// </summary>
    bool check;

    void Start()
    {
        btn = GetComponent<UIButton>();
        check = false;
        if (I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
        {
            // UIButton takes sprite names, so only the asset's name is copied; an unassigned field
            // keeps the button's current sprite for that state.
            if (normalVI != null)
            {
                btn.normalSprite = normalVI.name;
            }
            if (hoverVI != null)
            {
                btn.hoverSprite = hoverVI.name;
            }
            if (pressVI != null)
            {
                btn.pressedSprite = pressVI.name;
            }
            if (disableVI != null)
            {
                btn.disabledSprite = disableVI.name;
            }
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
        {
            if (normalEN != null)
            {
                btn.normalSprite = normalEN.name;
            }
            if (hoverEN != null)
            {
                btn.hoverSprite = hoverEN.name;
            }
            if (pressEN != null)
            {
                btn.pressedSprite = pressEN.name;
            }
            if (disableEN != null)
            {
                btn.disabledSprite = disableEN.name;
            }
        }
    }

    void Update()
    {
        // Runs on the first frame after Start and overrides the sprites Start chose.
        if (!check)
        {
            check = true;
            if (I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
            {
                if (normalVI != null)
                {
                    btn.normalSprite = normalVI.name;
                }
                if (hoverVI != null)
                {
                    btn.hoverSprite = hoverVI.name;
                }
                if (pressVI != null)
                {
                    btn.pressedSprite = pressVI.name;
                }
                if (disableVI != null)
                {
                    btn.disabledSprite = disableVI.name;
                }
            }
            else if (I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
            {
                if (normalEN != null)
                {
                    btn.normalSprite = normalEN.name;
                }
                if (hoverEN != null)
                {
                    btn.hoverSprite = hoverEN.name;
                }
                if (pressEN != null)
                {
                    btn.pressedSprite = pressEN.name;
                }
                if (disableEN != null)
                {
                    btn.disabledSprite = disableEN.name;
                }
            }
        }
    }
}
