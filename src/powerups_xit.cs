/*
 * Closes a panel: exit deactivates every child captured at Start, then the panel itself.
 */
using UnityEngine;

public class powerups_xit : MonoBehaviour {

	private Transform[] warnings;

	void Start () {
		warnings = new Transform[gameObject.transform.childCount];

		for(int i=0; i<warnings.Length; i++){
			warnings[i] = transform.GetChild(i);
		}
	}

	public void exit(){
		// If exit runs before Start, the child list is built first.
		if(warnings == null) Start();

		for(int i=0; i<warnings.Length; i++){
			warnings[i].gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
	}
}
