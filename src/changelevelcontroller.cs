/*
 * Changes the current level by a signed step and, for three seconds afterwards, shows shortcut
 * buttons for jumping a further 10 or 100 levels in the same direction. change_level clamps the
 * level and sets the shared direction and timer; Update reads them each frame to show, label or
 * hide the four buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class changelevelcontroller : MonoBehaviour
{
    public GameObject left_10;
    public GameObject left_100;
    public GameObject right_10;
    public GameObject right_100;

    /// <summary>
    /// Static, so every instance shares one direction: 0 after a downward change, 1 after an upward
    /// one.
    /// </summary>
    public static int left_or_right;

    /// <summary>
    /// Seconds the shortcut buttons stay visible; change_level sets it to 3 and Update counts it
    /// down.
    /// </summary>
    public static float showtimer = 0;

    private Text left_10_text;
    private Text left_100_text;
    private Text right_10_text;
    private Text right_100_text;

    private void Start()
    {
        left_10_text = left_10.transform.GetChild(0).GetComponent<Text>();
        left_100_text = left_100.transform.GetChild(0).GetComponent<Text>();
        right_10_text = right_10.transform.GetChild(0).GetComponent<Text>();
        right_100_text = right_100.transform.GetChild(0).GetComponent<Text>();
    }

    private void Update()
    {

        // Shortcuts are shown only while the level is below max_level or max_level is not a
        // multiple of 5; otherwise all four stay hidden.
        if(STATIC_ATTR.level < STATIC_ATTR.max_level || STATIC_ATTR.max_level % 5 != 0) {
            if (showtimer > 0)
            {
                if (left_or_right == 0)
                {
                    right_10.SetActive(false);
                    right_100.SetActive(false);
                    // A downward shortcut appears only if it lands on level 1 or above; at level
                    // 25, −10 shows 15 and −100 is hidden.
                    if (STATIC_ATTR.level - 10 >= 1)
                    {
                        left_10.SetActive(true);
                        left_10_text.text = (STATIC_ATTR.level - 10).ToString("0");
                    }
                    else
                    {
                        left_10.SetActive(false);
                    }
                    if (STATIC_ATTR.level - 100 >= 1)
                    {
                        left_100.SetActive(true);
                        left_100_text.text = (STATIC_ATTR.level - 100).ToString("0");
                    }
                    else
                    {
                        left_100.SetActive(false);
                    }
                }
                else if (left_or_right == 1)
                {
                    left_10.SetActive(false);
                    left_100.SetActive(false);
                    // Upward shortcuts need to stay strictly below max_level, so a jump landing
                    // exactly on max_level is not offered.
                    if (STATIC_ATTR.level + 10 < STATIC_ATTR.max_level)
                    {
                        right_10.SetActive(true);
                        right_10_text.text = (STATIC_ATTR.level + 10).ToString("0");
                    }
                    else
                    {
                        right_10.SetActive(false);
                    }
                    if (STATIC_ATTR.level + 100 < STATIC_ATTR.max_level)
                    {
                        right_100.SetActive(true);
                        right_100_text.text = (STATIC_ATTR.level + 100).ToString("0");
                    }
                    else
                    {
                        right_100.SetActive(false);
                    }
                }
            }
            else
            {
                left_10.SetActive(false);
                left_100.SetActive(false);
                right_10.SetActive(false);
                right_100.SetActive(false);
            }
        }
        else {
            left_10.SetActive(false);
            left_100.SetActive(false);
            right_10.SetActive(false);
            right_100.SetActive(false);
        }

        // The timer is decreased only while positive, so it ends at or just below zero and the
        // buttons hide on the next frame.
        if(showtimer > 0) {
            showtimer -= Time.deltaTime;
        }
    }

    public void change_level(int n)
    {
        // The level stays between 1 and max_level; a step of 0 counts as upward.
        STATIC_ATTR.level = Mathf.Clamp(STATIC_ATTR.level + n, 1, STATIC_ATTR.max_level);
        left_or_right = n < 0 ? 0 : 1;
        showtimer = 3;
    }
}
