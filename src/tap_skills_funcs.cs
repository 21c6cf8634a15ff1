using UnityEngine;

public class tap_skills_funcs : MonoBehaviour {

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
