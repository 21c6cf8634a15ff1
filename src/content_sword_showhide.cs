/*
 * Decides each frame which mercenary plates in a scrolling list are active. A plate shows only
 * while its y lies between two marker points, and only once maximum_money reaches its base price
 * or it is the plate right after an affordable one. The static count records the index of that
 * next plate and sets the list height. content_sword_state lets other code run this at once,
 * initialising first if Awake has not run yet.
 */
using UnityEngine;

public class content_sword_showhide : MonoBehaviour
{
    RectTransform content_recttransform;
    public MercPlate[] pplz_plates;
    int[] onscreen_flags;
    public static int count = 0;
    public Transform top_middle_point;
    public Transform bot_middle_point;
    Transform[] pplz_plates_transforms;


    void Awake()
    {

        // This guard keeps a call through content_sword_state that comes before Unity's Awake from
        // building the arrays twice.
        if (content_recttransform != null) //already initialized
        { 
            return; 
        }
        
        content_recttransform = GetComponent<RectTransform>();

        onscreen_flags = new int[pplz_plates.Length];
        pplz_plates_transforms = new Transform[pplz_plates.Length];
        for (int i = 0; i < pplz_plates.Length; i++) {

            pplz_plates_transforms [i] = pplz_plates [i].gameObject.GetComponent<Transform> ();
        }

    }//End of Awake() for content_sword


    void Update()
    {

        for (int i = 0; i < pplz_plates_transforms.Length; i++) {

            // A plate above the top marker, or at or below the bottom one, gets 0; only a plate
            // strictly between them gets 1.
            if (pplz_plates_transforms [i].position.y > top_middle_point.position.y)
            {
                onscreen_flags [i] = 0;
            } else if (pplz_plates_transforms [i].position.y > bot_middle_point.position.y) { 
                onscreen_flags [i] = 1;
            } else
            {
                onscreen_flags [i] = 0;
            }
        } //END of for

        for (int i = 0; i < pplz_plates.Length; i++) {

            // Off-screen plates are hidden whatever their price.
            if (onscreen_flags [i] == 0 && pplz_plates [i].gameObject.activeSelf) {
                pplz_plates [i].gameObject.SetActive (false);
            }

            //--------------------------------------------

            if (STATIC_ATTR.maximum_money >= Mercenaries.mercs_baseprices[i, 0]) {
            
                if (pplz_plates [i].gameObject.activeSelf == false && onscreen_flags [i] == 1) {
                    pplz_plates [i].gameObject.SetActive (true);
                }

                // The plate after an affordable one is shown too, so one plate ahead of the
                // player's means stays visible.
                if (i + 1 < pplz_plates.Length) {

                    // After a pass, count is one past the highest affordable index below the last
                    // plate. Being static, it is shared by every instance.
                    count = i + 1;

                    if (onscreen_flags [i + 1] == 0 && pplz_plates [i + 1].gameObject.activeSelf) {
                        pplz_plates [i + 1].gameObject.SetActive (false);
                    }

                    if (pplz_plates [i + 1].gameObject.activeSelf == false && onscreen_flags [i + 1] == 1) {
                        pplz_plates [i + 1].gameObject.SetActive (true);
                    }
                }
            
            } else if (STATIC_ATTR.maximum_money < Mercenaries.mercs_baseprices[i, 0]) {

                // Unaffordable plates beyond count are hidden, while the one at count keeps the
                // state set for it as the next plate.
                if (i > count)
                { 
                    
                    if (pplz_plates [i].gameObject.activeSelf) { 
                        pplz_plates [i].gameObject.SetActive (false); 
                    }
                
                } else if (count == 0 && onscreen_flags[0] == 1
                                    && pplz_plates [0].gameObject.activeSelf == false) {

                    // When nothing is affordable, the first plate still shows while it is on
                    // screen.
                    pplz_plates [0].gameObject.SetActive (true); 
                }
            }//end of if/else
            
        }//end of for

        // The height grows by 155 per revealed plate on a base of 165; for example, count 3 gives
        // 630.
        if (content_recttransform.sizeDelta.y != (165 + count * 155))
        {
            content_recttransform.sizeDelta = new Vector2 (content_recttransform.sizeDelta.x, 165 + count * 155);
        }
    }//End of Update() for content_sword
    //--------------------------------------------------------------------------------------------------


    public void content_sword_state()
    {
        if (content_recttransform == null) {
            Awake ();
        }//end of if

        this.Update ();
    }
}//End of class content_sword_showhide
