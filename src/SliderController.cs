using UnityEngine;

public class SliderController : MonoBehaviour
{
	public GameObject thumb;
	public GameObject background;


	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	public void SliderValueChanged ()
	{
		thumb.GetComponent<UISprite> ().SetAnchor (background, (int)(gameObject.GetComponent<UISlider>().value * 1200), 0, (int)(gameObject.GetComponent<UISlider>().value * 1200) - 1200, 0);
	}
}
