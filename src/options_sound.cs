/*
 * Button that cycles sound through Off, Low, Medium and Loud (0 to 3), with a sprite and label to
 * match. Update re-syncs when sound is changed elsewhere, and change_sound raises the save flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class options_sound : MonoBehaviour {

	public Sprite[] sprites;

	private Text txt;
	private Image img;
	private string[] values = {"Off", "Low", "Medium", "Loud"};

	void Awake () {
		txt = transform.GetChild(0).GetComponent<Text>();
		img = GetComponent<Image>(); 

		img.sprite = sprites[STATIC_ATTR.sound]; 
		txt.text = "Sound: "+values[STATIC_ATTR.sound];
	}

	public void Update () {
		
		if(txt == null)
			Awake ();
		
		if(img.sprite != sprites[STATIC_ATTR.sound]){
			img.sprite = sprites[STATIC_ATTR.sound]; 
			txt.text = "Sound: "+values[STATIC_ATTR.sound];
		}
	}

	public void change_sound(){

		// Wraps from 3 back to 0, so sprites needs at least four entries.
		if(STATIC_ATTR.sound<3) STATIC_ATTR.sound++;
		else 					STATIC_ATTR.sound = 0;

		img.sprite = sprites[STATIC_ATTR.sound]; 
		txt.text = "Sound: "+values[STATIC_ATTR.sound];
		plates_event_agregator.saveflag = 1;
	}
}
