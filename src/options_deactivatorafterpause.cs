/*
 * Deactivates this object when the app resumes after a pause. In tutorial mode this happens only
 * while the current world's money is above zero.
 */
using UnityEngine;

public class options_deactivatorafterpause : MonoBehaviour {

	private int pause_flag = 0;
	public bool tutorial;

	void OnApplicationPause(bool pauseStatus) 
	{
		if(!tutorial)
		{
			// pause_flag records the pause, so only a resume that follows one hides the object.
			if(pauseStatus == true && pause_flag == 0)	pause_flag = 1;
			if(pauseStatus == false && pause_flag == 1)
			{
				pause_flag = 0;
				gameObject.SetActive(false);
			}
		}
		else
		{
			if(STATIC_ATTR.total_money_in_current_world>0)
			{
				if(pauseStatus == true && pause_flag == 0)	pause_flag = 1;
				if(pauseStatus == false && pause_flag == 1)
				{
					pause_flag = 0;
					gameObject.SetActive(false);
				}
			}
		}
	}

}
