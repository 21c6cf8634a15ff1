/*
 * Button that cycles quality through Low, Medium and High, stored in fps_limit as 0 to 2. Update
 * re-syncs when fps_limit is changed elsewhere, and change_quality raises the save flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class options_quality : MonoBehaviour {
	
	public Sprite[] sprites;
	
	private Text txt;
	private Image img;
	private string[] values = {"Low","Medium","High"};
	
	void Awake () {
		txt = transform.GetChild(0).GetComponent<Text>();
		img = GetComponent<Image>(); 
		
		img.sprite = sprites[STATIC_ATTR.fps_limit]; 
		txt.text = "Quality: "+values[STATIC_ATTR.fps_limit];
	}
	
	public void Update () {
		
		if(txt == null)
			Awake ();
		
		if(img.sprite != sprites[STATIC_ATTR.fps_limit]){
			img.sprite = sprites[STATIC_ATTR.fps_limit]; 
			txt.text = "Quality: "+values[STATIC_ATTR.fps_limit];
		}
	}
	
	public void change_quality(){
		
		// Wraps from 2 back to 0, so sprites needs three entries to match the labels.
		if(STATIC_ATTR.fps_limit<2)	STATIC_ATTR.fps_limit++;
		else						STATIC_ATTR.fps_limit = 0;
		
		img.sprite = sprites[STATIC_ATTR.fps_limit]; 
		txt.text = "Quality: "+values[STATIC_ATTR.fps_limit];
		plates_event_agregator.saveflag = 1;
	}
}
