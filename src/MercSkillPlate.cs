/*
 * Drives one shop plate for a single passive skill of one mercenary, chosen by soldier_number and
 * skill_number. Every frame it pulls the icon, description, price, required level and purchase
 * state from the static tables in Mercenaries, MercsSkillsBase and STATIC_ATTR and mirrors them
 * onto the UI. The buy button is tinted white only when the level and money checks both pass.
 * buy_skill repeats the same checks, spends the money, marks the skill bought and raises the save
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MercSkillPlate : MonoBehaviour
{
    public int soldier_number;
    public int skill_number;

    public Mercenaries merc_controller;
    public Text skill_description;
    public Image skill_icon;
    public Text skill_price;
    public Button buy_button;
    public Image buybutton_image;
    public Image skillplate_frame;

    public Text level_needed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Most checks compare before assigning, so UI properties are only written when the
        // underlying value changed.
        check_icon();
        check_description();
        check_skillbuy_availability();
        check_skillprice();
        levelneeded_update();
    }

    /// <summary>
    /// Lets other code refresh the plate at once, without waiting for the next frame.
    /// </summary>
    public void UpdateNow()
    {
        Update();
    }
    public void check_icon()
    {
        if (skill_icon.sprite != merc_controller.mercs_skillicons[MercsSkillsBase.mercs_kindofskill[soldier_number, skill_number]])
        {
            skill_icon.sprite = merc_controller.mercs_skillicons[MercsSkillsBase.mercs_kindofskill[soldier_number, skill_number]];
        }
    }
    public void check_description()
    {
        if (skill_description.text != MercsSkillsBase.getSkillDescription(soldier_number, skill_number))
        {
            skill_description.text = MercsSkillsBase.getSkillDescription(soldier_number, skill_number);
        }
    }
    public void check_skillprice()
    {
        // The price is refreshed only while the buy button is shown; once the skill is bought, the
        // hidden text keeps its last value.
        if (buy_button.gameObject.activeSelf)
        {
            if (skill_price.text != STATIC_ATTR.double_to_string(Mercenaries.mercs_passiveskillsprices[soldier_number, skill_number]) + "©")
            {
                skill_price.text = STATIC_ATTR.double_to_string(Mercenaries.mercs_passiveskillsprices[soldier_number, skill_number]) + "©";
            }
        }
    }
    /// <summary>
    /// An unbought skill shows the button, white when affordable and unlocked and gray otherwise.
    /// For example, money 100 and price 150 give −50, so the button turns gray. A bought skill
    /// hides the button and forces the frame white.
    /// </summary>
    public void check_skillbuy_availability()
    {
        if (Mercenaries.mercs_passiveskillsboughtflags[soldier_number, skill_number] == 0)
        {
            if (!buy_button.gameObject.activeSelf)
            {
                buy_button.gameObject.SetActive(true);
            }

            if (check_level_for_passiveskillwithindex(skill_number))
            {
                if (STATIC_ATTR.money - Mercenaries.mercs_passiveskillsprices[soldier_number, skill_number] >= 0)
                {
                    if (buybutton_image.color != Color.white)
                    {
                        buybutton_image.color = Color.white;
                        skillplate_frame.color = Color.white;
                    }
                }
                else
                {
                    // The tint is swapped only from white, so a plate that is already gray is not
                    // rewritten each frame.
                    if (buybutton_image.color == Color.white)
                    {
                        buybutton_image.color = TapGunSkills.gray;
                        skillplate_frame.color = TapGunSkills.gray;
                    }
                }
            }
            else
            {
                if (buybutton_image.color == Color.white)
                {
                    buybutton_image.color = TapGunSkills.gray;
                    skillplate_frame.color = TapGunSkills.gray;
                }
            }
        }
        else
        {
            if (buy_button.gameObject.activeSelf)
            {
                buy_button.gameObject.SetActive(false);
            }
            if (skillplate_frame.color != Color.white)
            {
                skillplate_frame.color = Color.white;
            }
        }
    }
    /// <summary>
    /// The required level depends only on the skill index, so it is shared by all soldiers. It is
    /// compared inclusively with that soldier's count: a need of 10 with a count of 10 passes.
    /// </summary>
    public bool check_level_for_passiveskillwithindex(int skill_index)
    {
        int needlevel = MercsSkillsBase.levelneededforskills[skill_index];
        if (Mercenaries.mercs_count[soldier_number] >= needlevel)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Re-checks level and money because the button can still be pressed while gray; a failed check
    /// only plays the ordinary click sound. The bought flag is not checked here, since bought
    /// skills have their button hidden.
    /// </summary>
    public void buy_skill()
    {
        if (check_level_for_passiveskillwithindex(skill_number))
        {
            if (STATIC_ATTR.money - Mercenaries.mercs_passiveskillsprices[soldier_number, skill_number] >= 0)
            {
                STATIC_ATTR.money -= Mercenaries.mercs_passiveskillsprices[soldier_number, skill_number];
                Mercenaries.mercs_passiveskillsboughtflags[soldier_number, skill_number] = 1;
                STATIC_ATTR.BuySound.Play_BuySound();
                // Signals through the shared plates_event_agregator flag that progress changed.
                plates_event_agregator.saveflag = 1;
            }
            else
            {
                STATIC_ATTR.SoundButtons.play_AnyButtonClick();
            }
        }
        else
        {
            STATIC_ATTR.SoundButtons.play_AnyButtonClick();
        }
    }
    public void levelneeded_update()
    {
        // Unlike the other checks, this text is assigned every frame without comparing first.
        level_needed.text = "need level " + MercsSkillsBase.levelneededforskills[skill_number];
    }
}
