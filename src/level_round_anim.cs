/*
 * Pulses a UI image. A value t rises from 0 to 1 over anim_time seconds and then falls back, over
 * and over. It tints the image from white toward a target color and scales it up by at most 5
 * percent.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_round_anim : MonoBehaviour {

	private Image img;
	private float t;
	private int move_flag = 0;
	private RectTransform rect;
	private Color endcolor = STATIC_ATTR.color_to_float(255f,153f,0f);
	public bool setcolor;
	public Color FromWhiteTo;

	public float anim_time = 1.0f;

	void Start () {
		img = GetComponent<Image>();
		rect = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		// When setcolor is true, the inspector color FromWhiteTo is used instead of the fixed
		// endcolor.
		if(setcolor){
			img.color = Color.Lerp(Color.white,FromWhiteTo, t );
		}
		else{
			img.color = Color.Lerp(Color.white,endcolor, t );
		}

		// move_flag sets the direction: 0 rises and 1 falls. The checks after each step flip it at
		// the ends, so t can pass 1 or drop below 0 by one frame's step.
		if(t<1.0f&&move_flag==0)t+= Time.deltaTime / anim_time;
		if(t>=1f)move_flag = 1;
		if(t>0.0f&&move_flag==1)t-= Time.deltaTime / anim_time;
		if(t<=0f)move_flag = 0;

		rect.localScale = new Vector3(1.0f + t * 0.05f, 1.0f + t * 0.05f, 1.0f);
	}
}
