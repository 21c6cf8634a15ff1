/*
 * Shows or hides a list of skill plates, treating the range between two reference points as the
 * visible area. Each Update first marks which plates lie between bot_middle_point and
 * top_middle_point, then turns visible plates on when they are affordable, or when they are the
 * plate right after an affordable one. It also resizes the content height to fit.
 * content_finger_state lets other code run a refresh even if Awake has not run yet.
 */
using UnityEngine;

public class content_finger_showhide : MonoBehaviour
{
    RectTransform content_recttransform;
    public tap_skills_plate[] skills_plate; 
    int[] onscreen_flags;
    /// <summary>
    /// Static, and never reset in Update: it holds the index of the plate after the last affordable
    /// one, and it drives both the hide rule and the content height.
    /// </summary>
    public static int count = 0;
    public Transform top_middle_point;
    public Transform bot_middle_point;
    Transform[] skillz_plates_transforms;


    void Awake()
    {

        // content_finger_state can call Awake before Unity does, and this guard keeps the later
        // engine call from rebuilding the arrays.
        if (content_recttransform != null) //already initialized
        { 
            return; 
        }
        
        content_recttransform = GetComponent<RectTransform>();

        onscreen_flags = new int[skills_plate.Length];
        skillz_plates_transforms = new Transform[skills_plate.Length];
        for (int i = 0; i < skills_plate.Length; i++) {

            skillz_plates_transforms [i] = skills_plate [i].gameObject.GetComponent<Transform> ();
        }

    }//End of Awake() for content_finger


    void Update()
    {

        for (int i = 0; i < skillz_plates_transforms.Length; i++) {

            // A plate counts as on screen only if it is strictly above the bottom point and not
            // above the top point.
            if (skillz_plates_transforms [i].position.y > top_middle_point.position.y)
            {
                onscreen_flags [i] = 0;
            } else if (skillz_plates_transforms [i].position.y > bot_middle_point.position.y) { 
                onscreen_flags [i] = 1;
            } else
            {
                onscreen_flags [i] = 0;
            }
        } //END of for

        for (int i = 0; i < skills_plate.Length; i++) {

            if (onscreen_flags [i] == 0 && skills_plate [i].gameObject.activeSelf) {
                skills_plate [i].gameObject.SetActive (false);
            }

            //--------------------------------------------

            if (STATIC_ATTR.maximum_money >= skills_plate [i].baseprice) {
            
                if (skills_plate [i].gameObject.activeSelf == false && onscreen_flags [i] == 1) {
                    skills_plate [i].gameObject.SetActive (true);
                }

                // The next plate is revealed too, as a preview of the next thing to buy; count
                // ends the pass as the highest affordable index plus one, capped at the last
                // index.
                if (i + 1 < skills_plate.Length) {

                    count = i + 1;

                    if (onscreen_flags [i + 1] == 0 && skills_plate [i + 1].gameObject.activeSelf) {
                        skills_plate [i + 1].gameObject.SetActive (false);
                    }

                    if (onscreen_flags [i + 1] == 1 && skills_plate [i + 1].gameObject.activeSelf == false) {
                        skills_plate [i + 1].gameObject.SetActive (true);
                    }
                }//end for if
            
            } else if (STATIC_ATTR.maximum_money < skills_plate [i].baseprice) {

                // Unaffordable plates past the revealed one are hidden; with count 0 and nothing
                // affordable, plate 0 still shows when it is on screen.
                if (i > count)
                { 
                    
                    if (skills_plate [i].gameObject.activeSelf) { 
                        skills_plate [i].gameObject.SetActive (false); 
                    }
                
                } else if (count == 0 && onscreen_flags[0] == 1
                                    && skills_plate [0].gameObject.activeSelf == false) {

                    skills_plate [0].gameObject.SetActive (true); 
                }
            }//end of if/else
            
        }//end of for

        // The height is 165 plus 155 per revealed plate after the first, so count 3 gives 630.
        if (content_recttransform.sizeDelta.y != (165 + count * 155))
        {
            content_recttransform.sizeDelta = new Vector2 (content_recttransform.sizeDelta.x, 165 + count * 155);
        }//end of if
    }//End of Update() for content_finger
    //--------------------------------------------------------------------------------------------------


    public void content_finger_state()
    {
        if (content_recttransform == null) {
            Awake ();
        }//end of if

        // Runs one pass right away, so the layout is correct before the next frame.
        this.Update ();
    }
}//End of class content_finger_showhide
