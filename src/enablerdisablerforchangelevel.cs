using UnityEngine;

public class enablerdisablerforchangelevel : MonoBehaviour {

	public GameObject ObjectForEnableDisable; //for disable objects in changelevel_panel

	void OnEnable()
	{
		ObjectForEnableDisable.SetActive (true);
	}//END of OnEnable

	void OnDisable()
	{
		ObjectForEnableDisable.SetActive (false);
	}// end of OnDisable
}//End of Class enablerdisablerforchangelevel
