/*
 * Scales its transform from the scale it had at Start by the ratio of STATIC_ATTR.total_width to
 * origin_width, capped at 1.3 and rechecked each frame; objects marked skills instead use 0.82
 * below a 0.9 ratio and 1 otherwise, and store that value in the static skills_scale_factor.
 */
using UnityEngine;
public class scale_gui : MonoBehaviour {

	private Transform trans;
	public float x_scale;
	public float y_scale;
	public float z_scale;
	private Vector3 scale_vector;
	public float scale_factor;
	/// <summary>
	/// Static, so it is shared by every instance; the last skills object updated in a frame sets
	/// it.
	/// </summary>
	public static float skills_scale_factor = 1;
	public bool skills;
	// Use this for initialization
	void Start () {
		trans = transform;
		x_scale = trans.localScale.x;
		y_scale = trans.localScale.y;
		z_scale = trans.localScale.z;
		if(!skills)
		{
			scale_factor = STATIC_ATTR.total_width / STATIC_ATTR.origin_width;
			scale_vector = new Vector3(x_scale * scale_factor, y_scale * scale_factor, z_scale * scale_factor);
			trans.localScale = scale_vector;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!skills)
		{
			// A ratio of 1.6 goes to the else branch and is capped at 1.3, while a ratio of 1.1 is
			// used as it is.
			if(scale_factor != STATIC_ATTR.total_width / STATIC_ATTR.origin_width && STATIC_ATTR.total_width / STATIC_ATTR.origin_width < 1.3)
			{
				scale_factor = STATIC_ATTR.total_width / STATIC_ATTR.origin_width;				
			}
			else if(STATIC_ATTR.total_width / STATIC_ATTR.origin_width >= 1.3)
			{
				scale_factor = 1.3f;
			}
			// Rewrites localScale only when the x component differs from the target.
			if(trans.localScale.x != x_scale * scale_factor)
			{
				scale_vector = new Vector3(x_scale * scale_factor, y_scale * scale_factor, z_scale * scale_factor);
				trans.localScale = scale_vector;
			}
		}
		else
		{
			if(STATIC_ATTR.total_width / STATIC_ATTR.origin_width < 0.9f)	// 800x480
			{
				skills_scale_factor = 0.82f;
				if(trans.localScale.x != x_scale * skills_scale_factor)
				{
					scale_vector = new Vector3(x_scale * skills_scale_factor, y_scale * skills_scale_factor, z_scale * skills_scale_factor);
					trans.localScale = scale_vector;
				}
			}
			else
			{
				skills_scale_factor = 1;
				if(trans.localScale.x != x_scale * skills_scale_factor)
				{
					scale_vector = new Vector3(x_scale * skills_scale_factor, y_scale * skills_scale_factor, z_scale * skills_scale_factor);
					trans.localScale = scale_vector;
				}
			}
		}

	}
}
