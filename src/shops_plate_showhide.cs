/*
 * Each frame, activates each listed shop plate whose y position lies between bot_middle_point and
 * top_middle_point and deactivates the rest, so only plates in that band stay active.
 */
using UnityEngine;

public class shops_plate_showhide : MonoBehaviour {

	public Transform top_middle_point;
	public Transform bot_middle_point;
	public Transform[] shop_plates_transforms;
	/// <summary>
	/// Holds 1 for plates inside the band and 0 otherwise, one entry per plate.
	/// </summary>
	private int[] onscreen_flags;

	// Use this for initialization
	void Awake () {
		onscreen_flags = new int[shop_plates_transforms.Length];
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < shop_plates_transforms.Length; i++)
		{
			if(shop_plates_transforms[i].position.y > top_middle_point.position.y)
				onscreen_flags[i] = 0;
			else if(shop_plates_transforms[i].position.y > bot_middle_point.position.y)
				onscreen_flags[i] = 1;
			else
				onscreen_flags[i] = 0;

			// SetActive is called only when the state changes.
			if(onscreen_flags[i] == 0 && shop_plates_transforms[i].gameObject.activeSelf)
				shop_plates_transforms[i].gameObject.SetActive(false);
			else if(onscreen_flags[i] == 1 && !shop_plates_transforms[i].gameObject.activeSelf)
				shop_plates_transforms[i].gameObject.SetActive(true);
		}
	}
}
