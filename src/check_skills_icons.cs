/*
 * Shows each of ten skill icons only when that skill's level in STATIC_ATTR is above zero, and
 * otherwise shows a matching question-mark placeholder. The check runs each time the object is
 * enabled.
 */
using UnityEngine;

public class check_skills_icons : MonoBehaviour {
    /// <summary>
    /// Holds the first ten children in order; index i matches the skill in the switch below and
    /// question_icons[i].
    /// </summary>
    private GameObject[] icons = new GameObject[10];

    public GameObject[] question_icons;

    private void Awake() {
        for (int i = 0; i < icons.Length; i++) {
            icons[i] = gameObject.transform.GetChild(i).gameObject;
        }
    }

    private void Update() {
    }

    public void OnEnable() {
        check_tapskill_icons();
    }

    private void check_tapskill_icons() {
        // Fills the cache if OnEnable runs before the children were collected.
        if(icons[0] == null) {
            Awake();
        }

        int skill_level = 0;
        for (int i = 0; i < icons.Length; i++) {
            switch (i) { 
                case 0: { skill_level = STATIC_ATTR.rain_of_blades_level; break; }
                case 1: { skill_level = STATIC_ATTR.vorpal_sword_level; break; }
                case 2: { skill_level = STATIC_ATTR.smash_level; break; }
                case 3: { skill_level = STATIC_ATTR.call_to_arms_level; break; }
                case 4: { skill_level = STATIC_ATTR.wrath_of_sky_level; break; }
                case 5: { skill_level = STATIC_ATTR.cash_magnet_level; break; }
                case 6: { skill_level = STATIC_ATTR.timetravel_level; break; }
                case 7: { skill_level = STATIC_ATTR.fury_level; break; }
                case 8: { skill_level = STATIC_ATTR.banner_of_light_level; break; }
                case 9: { skill_level = STATIC_ATTR.rain_of_gold_level; break; }
            }

            if (skill_level > 0) {
                // The placeholder is toggled only when the real icon changes state, so the two
                // stay opposite as long as they start that way.
                if (icons[i].activeSelf == false) {
                    icons[i].SetActive(true);
                    question_icons[i].SetActive(false);
                }
            }
            else {
                if (icons[i].activeSelf == true) {
                    icons[i].SetActive(false);
                    question_icons[i].SetActive(true);
                }
            }
        }
    }
}
