/*
 * Shows the heart sprite for the current heart count, and the time left on the heart timer as
 * hh:mm:ss. It also ties the end of the timeline bar and the start of the HP bar to a point 0.35
 * units right of the heart, and moves both again whenever the heart moves.
 */
using UnityEngine;
using UnityEngine.UI;

public class heart : MonoBehaviour {

	Transform go;
    public Sprite[] heart_anim;
	Image spritecomponent;
	public Text current_time;

	void Start () {
		spritecomponent = GetComponent <Image>();
		go = gameObject.GetComponent<Transform> ();
		timeline.end_coord_x = go.position.x + 0.35f;
		HP_line.start_coord_x = timeline.end_coord_x;
    }

	// Update is called once per frame
	void Update () {
		if (STATIC_ATTR.hearts_current < 0) {
			// The value is clamped first because it is used directly as the sprite index just
			// below.
			STATIC_ATTR.hearts_current = 0;
		}

		if (timeline.end_coord_x != go.position.x + 0.35f) {
			timeline.end_coord_x = gameObject.transform.position.x + 0.35f;
			HP_line.start_coord_x = timeline.end_coord_x;
		}

		if (spritecomponent.sprite != heart_anim[STATIC_ATTR.hearts_current]) {
			spritecomponent.sprite = heart_anim [STATIC_ATTR.hearts_current];
		}

		if (STATIC_ATTR.heart_timer_current > 0)
		{
			// For 3725 seconds: hours = 1, mins = 2, secs = 5, which shows as "01:02:05".
			int hours = (int)STATIC_ATTR.heart_timer_current / 3600;
			int mins = ((int)STATIC_ATTR.heart_timer_current - hours * 3600) / 60;
			int secs = (int)STATIC_ATTR.heart_timer_current - hours * 3600 - mins * 60;
			current_time.text = hours.ToString("00") + ":" + mins.ToString("00") + ":" + secs.ToString("00");
		}else
		{
			current_time.text = string.Empty;
		}	
	}
}
