/*
 * Draws one stretched bar and a row of five icon slots with immediate-mode GUI on every OnGUI
 * pass. Start converts the screen's top-right corner to a world point once, and every rectangle is
 * offset back from that cached point by the public x/y or z1/z2 amounts. The bar's width scales
 * with ratio. The first three slots get both live and liveBG, and the last two get only liveBG.
 */
using UnityEngine;
using SimpleSQL;


public class Healthbar : MonoBehaviour
{


	public Texture staminaBar;
	public Texture backgroundBar;
	public Texture live;
	public Texture liveBG;
	public GameObject ip;
	public float w;
	public float h;
	public float w1;
	public float h1;

	/// <summary>
	/// Fraction of the full bar width that staminaBar fills. For example, 0.5 on a 1000-pixel-wide
	/// screen with w = 0.2 gives 100 pixels instead of 200.
	/// </summary>
	public float ratio = 1f;
	public float x = 0.1f;
	public float y = 0.1f;
	
	public float z1 = 0.1f;
	public float z2 = 0.1f;
	private Vector3 st;
	// Use this for initialization
	void Start ()
	{
		st = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, -2f));
	}
	
	// Update is called once per frame
	void Update ()
	{
			
		
	}
	
	void OnGUI ()
	{
		GUI.DrawTexture(new Rect(st.x - x, st.y-y, ratio*Screen.width*w, Screen.height*h), staminaBar, ScaleMode.StretchToFill, true, 10);
		
		// backgroundBar is drawn after staminaBar at full width, so it lands on top of it in draw
		// order.
		GUI.DrawTexture(new Rect(st.x - x, st.y-y, Screen.width*w,Screen.height*h), backgroundBar, ScaleMode.StretchToFill, true, 10);
		
		GUI.DrawTexture (new Rect (st.x - z1, st.y - z2, w1, h1), live, ScaleMode.StretchToFill, true, 10);
		GUI.DrawTexture (new Rect (st.x - z1, st.y - z2, w1, h1), liveBG, ScaleMode.StretchToFill, true, 10);

		// Each slot steps right by live.width, the texture's own pixel width, so spacing follows
		// the texture size while the drawn width follows w1.
		GUI.DrawTexture (new Rect (st.x - z1 + live.width, st.y - z2, w1, h1), live, ScaleMode.StretchToFill, true, 10);
		GUI.DrawTexture (new Rect (st.x - z1 + live.width, st.y - z2, w1, h1), liveBG, ScaleMode.StretchToFill, true, 10);

		GUI.DrawTexture (new Rect (st.x - z1 + live.width*2, st.y - z2, w1, h1), live, ScaleMode.StretchToFill, true, 10);
		GUI.DrawTexture (new Rect (st.x - z1 + live.width*2, st.y - z2, w1, h1), liveBG, ScaleMode.StretchToFill, true, 10);

		GUI.DrawTexture (new Rect (st.x - z1 + live.width*3, st.y - z2, w1, h1), liveBG, ScaleMode.StretchToFill, true, 10);
		GUI.DrawTexture (new Rect (st.x - z1 + live.width*4, st.y - z2, w1, h1), liveBG, ScaleMode.StretchToFill, true, 10);
	}
}
