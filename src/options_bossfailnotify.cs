/*
 * Toggle button for autocontinue. always_continue_flag (0 or 1) indexes both the sprites and the
 * Off/On labels. Awake sets the first look, Update re-syncs when the flag is changed elsewhere,
 * and change_bossfailnotify flips the flag and raises plates_event_agregator.saveflag.
 */
using UnityEngine;
using UnityEngine.UI;

public class options_bossfailnotify : MonoBehaviour {
	

	public Sprite[] sprites;
	
	private Text txt;
	private Image img;
	private string[] values = {"Off", "On"};
	
	void Awake () 
	{
		txt = transform.GetChild(0).GetComponent<Text>();
		img = GetComponent<Image>(); 

		img.sprite = sprites[STATIC_ATTR.always_continue_flag]; 
		txt.text = "Autocontinue: " + values[STATIC_ATTR.always_continue_flag];
	}

	public void Update () 
	{
		// Update is public and may run before Awake, so a null txt runs the setup first.
		if(txt == null)
			Awake ();

		// A sprite that no longer matches shows the flag was changed by other code.
		if(img.sprite != sprites[STATIC_ATTR.always_continue_flag])
		{
			img.sprite = sprites[STATIC_ATTR.always_continue_flag]; 
			txt.text = "Autocontinue: " + values[STATIC_ATTR.always_continue_flag];
		}
	}
	
	public void change_bossfailnotify()
	{ 
		if(STATIC_ATTR.always_continue_flag == 0)
			STATIC_ATTR.always_continue_flag = 1;
		else
			STATIC_ATTR.always_continue_flag = 0;

		img.sprite = sprites[STATIC_ATTR.always_continue_flag]; 
		txt.text = "Autocontinue: " + values[STATIC_ATTR.always_continue_flag];
		plates_event_agregator.saveflag = 1;
	}
}
