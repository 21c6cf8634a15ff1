/*
 * Keeps six side buttons' active_flag values in step with whether their matching content panels
 * are active in the hierarchy. It checks once in Start and again every frame, so the flags are
 * correct from the first frame onward.
 */
using UnityEngine;

public class change_side_button_activity_status : MonoBehaviour {

    public side_buttons_imgchng[] side_buttons;
    public GameObject swords_content = null;
    public GameObject skillz_content = null;
    public GameObject finger_content = null;
    public GameObject stars_content = null;
    public GameObject statistics_content = null;
    public GameObject bag_content = null;

    private void Start() {
        check_or_change_flags();
    }

    private void Update() {
        check_or_change_flags();
    }

    /// <summary>
    /// Panels map by position to side_buttons 0–5: swords, skillz, finger, stars, statistics, bag.
    /// Each flag is written only when it disagrees with its panel, 0 becoming 1 when the panel is
    /// shown and 1 becoming 0 when it is hidden. A flag holding any value other than exactly 0 or 1
    /// matches neither test and is left unchanged.
    /// </summary>
    private void check_or_change_flags() {
        if (swords_content.activeInHierarchy == true && side_buttons[0].active_flag == 0.0f) {
            side_buttons[0].active_flag = 1;
        }
        else if(swords_content.activeInHierarchy == false && side_buttons[0].active_flag == 1.0f) {
            side_buttons[0].active_flag = 0;
        }

        if (skillz_content.activeInHierarchy == true && side_buttons[1].active_flag == 0.0f) {
            side_buttons[1].active_flag = 1;
        }
        else if (skillz_content.activeInHierarchy == false && side_buttons[1].active_flag == 1.0f) {
            side_buttons[1].active_flag = 0;
        }

        if (finger_content.activeInHierarchy == true && side_buttons[2].active_flag == 0.0f) {
            side_buttons[2].active_flag = 1;
        }
        else if (finger_content.activeInHierarchy == false && side_buttons[2].active_flag == 1.0f) {
            side_buttons[2].active_flag = 0;
        }

        if (stars_content.activeInHierarchy == true && side_buttons[3].active_flag == 0.0f) {
            side_buttons[3].active_flag = 1;
        }
        else if (stars_content.activeInHierarchy == false && side_buttons[3].active_flag == 1.0f) {
            side_buttons[3].active_flag = 0;
        }

        if (statistics_content.activeInHierarchy == true && side_buttons[4].active_flag == 0.0f) {
            side_buttons[4].active_flag = 1;
        }
        else if (statistics_content.activeInHierarchy == false && side_buttons[4].active_flag == 1.0f) {
            side_buttons[4].active_flag = 0;
        }

        if (bag_content.activeInHierarchy == true && side_buttons[5].active_flag == 0.0f) {
            side_buttons[5].active_flag = 1;
        }
        else if (bag_content.activeInHierarchy == false && side_buttons[5].active_flag == 1.0f) {
            side_buttons[5].active_flag = 0;
        }
    }
}
