/*
 * Toggle button for notifications. show_warnings_flag (0 or 1) indexes both the sprites and the
 * Off/On labels. Awake sets the first look, Update re-syncs when the flag is changed elsewhere,
 * and change_notifications flips it and raises the save flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class options_notification : MonoBehaviour {


	public Sprite[] sprites;
	
	private Text txt;
	private Image img;
	private string[] values = {"Off", "On"};
	
	void Awake () 
	{
		txt = transform.GetChild(0).GetComponent<Text>();
		img = GetComponent<Image>(); 

		img.sprite = sprites[STATIC_ATTR.show_warnings_flag]; 
		txt.text = "Notifications: " + values[STATIC_ATTR.show_warnings_flag];
	}

	public void Update () 
	{
		// If Update is called before Awake has set txt, it runs the setup first.
		if(txt == null)
			Awake ();

		// Redraw happens only when the shown sprite no longer matches the flag.
		if(img.sprite != sprites[STATIC_ATTR.show_warnings_flag])
		{
			img.sprite = sprites[STATIC_ATTR.show_warnings_flag]; 
			txt.text = "Notifications: " + values[STATIC_ATTR.show_warnings_flag];
		}
	}
	
	public void change_notifications()
	{ 
		if(STATIC_ATTR.show_warnings_flag == 0)
			STATIC_ATTR.show_warnings_flag = 1;
		else
			STATIC_ATTR.show_warnings_flag = 0;

		img.sprite = sprites[STATIC_ATTR.show_warnings_flag]; 
		txt.text = "Notifications: " + values[STATIC_ATTR.show_warnings_flag];
		plates_event_agregator.saveflag = 1;
	}
}
