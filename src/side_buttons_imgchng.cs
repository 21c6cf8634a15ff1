/*
 * Swaps this object's Image sprite between two sprites according to active_flag. The flag is
 * checked at Start and then every frame, so other code only needs to set it.
 */
using UnityEngine;
using UnityEngine.UI;

public class side_buttons_imgchng : MonoBehaviour {

	public Sprite inactive;
	public Sprite active;
	public float active_flag;
    private Image img;


	private void Start () {
        img = GetComponent<Image>();
        check_and_change_img();
    }

    private void Update()
    {
        check_and_change_img();
    }

    private void check_and_change_img()
    {
        // Only a flag of exactly 0 or 1 changes the sprite; any other value keeps the current one.
        if ((active_flag == 0f) && ((img.sprite) != inactive))
        {
            img.sprite = inactive;
        }
        else if ((active_flag == 1f) && ((img.sprite) != active))
        {
            img.sprite = active;
        }
    }

}
