/*
 * Animates a press-and-hold stripe: while held, its width grows by 7 per frame until rightside
 * reaches rightborder, which shows the reset warning; on release it shrinks by 30 per frame until
 * it is 123 or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class resetstripe : MonoBehaviour {

	private Image 		img;
	public Transform	rightside;
	public Transform	rightborder;
	private RectTransform rect;
	private float 		full_width;
	public ResetPlate 	resetplate;

	/// <summary>
	/// Static, so one state is shared by every instance of this component.
	/// </summary>
	public static int move_flag = 0;//0 -> out, 1-> in, 2 -> return

	// Use this for initialization
	void Start () {
		rect = GetComponent<RectTransform>();
		img = GetComponent<Image>();
		full_width = rightborder.position.x - rightside.position.x;
	}
	
	// Update is called once per frame
	void Update () {

		if(move_flag != 0)
		{
			// The colour goes from black to white as the gap closes; a gap at half its starting
			// width gives mid-grey.
			img.color = Color.Lerp(Color.black, Color.white, (full_width-(rightborder.position.x - rightside.position.x))/full_width);
		}

		if(move_flag == 1)
		{
			if(rightside.position.x < rightborder.position.x)
				rect.sizeDelta = new Vector2(rect.sizeDelta.x + 7, rect.sizeDelta.y);
			else
			{
				move_flag = 0;
				resetplate.show_reset_warning();
				STATIC_ATTR.RebornPressedLoop.StopLoop();
			}
		}

		if(move_flag == 2)
		{
			if(rect.sizeDelta.x > 123)
				rect.sizeDelta = new Vector2(rect.sizeDelta.x - 30, rect.sizeDelta.y);
			else
				move_flag = 0;
		}

	}

	public void pressed_button()
	{
		move_flag = 1;
		STATIC_ATTR.RebornPressedLoop.PlayLoop();
	}

	public void unpressed_button()
	{
		move_flag = 2;
		STATIC_ATTR.RebornPressedLoop.StopLoop();
	}

}
