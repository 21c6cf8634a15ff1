/*
 * Deactivates a configured list of objects and a canvas object on request, after caching an object
 * from the main camera at start.
 */
using UnityEngine;

public class pplz_bonus_funcs : MonoBehaviour {

    public GameObject[] close_objects;
    public GameObject canvas_close_obj;


    private GameObject nextlevelanimation;

    // Use this for initialization
    void Start () {
        nextlevelanimation = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<STATIC_ATTR>().nextlevelanimtion_gameobject;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void X_it()
    {
        // A null entry throws here, so the canvas below stays visible.
        for (int i =0;i< close_objects.Length;i++)
        {
            close_objects[i].SetActive(false);
        }

        canvas_close_obj.SetActive(false);
    }

}
