/*
 * Moves its own RectTransform back to local Y 0, keeping X and Z, and fetches the component on
 * first use.
 */
using UnityEngine;

public class TutorialToStartPosY : MonoBehaviour {

    private RectTransform rect;

    private void Start () {
        rect = gameObject.GetComponent<RectTransform>();
	}

    public void GoToStartPosY() {
        if(rect == null) {
            Start();
        }

        rect.localPosition = new Vector3(rect.localPosition.x, 0, rect.localPosition.z);
    }
}
