/*
 * Hides its own object whenever the next-level animation object, fetched from the STATIC_ATTR on
 * the MainCamera-tagged object, is active while this object is also active.
 */
using UnityEngine;

public class closeIfNextLevelAnimationON : MonoBehaviour
{
    private GameObject self; 
    private GameObject nextlevelanimation;

    void Start () {
        self = this.gameObject;
        nextlevelanimation = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<STATIC_ATTR>().nextlevelanimtion_gameobject;
    }
	
	void Update () {
        if(nextlevelanimation == null) {
            Debug.Log("Next level object = null");
        }
        if (self == null) {
            Debug.Log("self = null");
        }
        if(nextlevelanimation.activeSelf == true && self.activeSelf == true) {
            self.SetActive(false);
        }
	}
}
