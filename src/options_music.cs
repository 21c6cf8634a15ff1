/*
 * Button that cycles music through Off, Low, Medium and Loud (0 to 3), with a sprite and label to
 * match. Update re-syncs when music is changed elsewhere, and change_music raises the save flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class options_music : MonoBehaviour {

	public Sprite[] sprites;

	private Text txt;
	private Image img;
	private string[] values = {"Off", "Low", "Medium", "Loud"};

	void Awake () {
		txt = transform.GetChild(0).GetComponent<Text>();
		img = GetComponent<Image>(); 

		img.sprite = sprites[STATIC_ATTR.music]; 
		txt.text = "Music: "+values[STATIC_ATTR.music];
	}

	public void Update () {
		
		if(txt == null)
			Awake ();
		
		if(img.sprite != sprites[STATIC_ATTR.music]){
			img.sprite = sprites[STATIC_ATTR.music]; 
			txt.text = "Music: "+values[STATIC_ATTR.music];
		}
	}

	public void change_music(){

		// Wraps from 3 back to 0, so sprites needs at least four entries.
		if(STATIC_ATTR.music<3) STATIC_ATTR.music++;
		else STATIC_ATTR.music = 0;

		img.sprite = sprites[STATIC_ATTR.music]; 
		txt.text = "Music: "+values[STATIC_ATTR.music];
		plates_event_agregator.saveflag = 1;
	}
}
