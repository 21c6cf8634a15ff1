/*
 * Drives one upgrade plate of a skills list in a Unity UI, where plate_number picks which of
 * eleven skills the plate shows and buys, and every switch in the class branches on it. Awake
 * caches the plate's children by index and reads the base price from ActiveSkillPrices. Update
 * then runs each frame: it copies the skill's level and bonus from the shared static STATIC_ATTR
 * into the texts, refreshes the price label, and greys the plate when money is below the next
 * level's cost. The buy methods take money from STATIC_ATTR.money and raise the shared level, and
 * each buy call opens a three-second window in which the x10, x100 and x1k bulk buttons show if
 * they are affordable. Prices come from _price, which caches cumulative costs per level, and
 * check_tapskillsplate_state repeats the refresh on demand.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Each instance keeps its own price cache and button state, while levels and money live in
/// STATIC_ATTR, so every plate reads and spends the same shared money.
/// </summary>
public class tap_skills_plate : MonoBehaviour {

    public Text skill_lvl_text;
    public Text current_skillbonus_text;
    /// <summary>
    /// Holds the next-level gain, which is written only by plates 1, 9, 10 and 11; its colour
    /// follows price_text when the plate greys.
    /// </summary>
    public Text current_skillbonus_plate1;
    public Text price_text;
    /// <summary>
    /// Mirrors price_text each time the one-level price changes.
    /// </summary>
    public Text button_price_text;
    /// <summary>
    /// Normal and grey sprites for the plate background and the round image, swapped when
    /// affordability changes.
    /// </summary>
    public Sprite plate;
    public Sprite plate_grey;
    public Sprite round;
    public Sprite round_gray;

    /// <summary>
    /// Selects the skill: 1 buys click damage and 2 to 11 map to the other buy methods in the same
    /// order as the switches. It must be set before Awake, which uses it to pick the base price.
    /// </summary>
    public int plate_number;
    
    /// <summary>
    /// First-level cost for the growth formulas in _price. For plates 2 to 11 Awake overwrites the
    /// inspector value from ActiveSkillPrices, while plate 1's cached prices come from the
    /// AllPossibleStaticShit table instead.
    /// </summary>
    public double baseprice;
    double bonus_price;
    /// <summary>
    /// Mirror of the skill's level in STATIC_ATTR, reset in every Update and after each buy. _price
    /// keys its cache on it, so any change forces the next price lookup to recompute.
    /// </summary>
    public int skill_level;

    public GameObject tapskill_icon;

    /// <summary>
    /// Bulk-buy buttons for 1000, 100 and 10 levels (children 0, 1 and 2); their visibility also
    /// decides how far left the name and description move.
    /// </summary>
    RectTransform x1k;
    RectTransform x100;
    RectTransform x10;
    RectTransform Name_text;
    RectTransform Description_text;
    RectTransform price_button;
    Image Plate_Image;
    RectTransform frame_rect;
    Image round_image;

    /// <summary>
    /// Seconds left in the window after a purchase during which the bulk buttons may show; each buy
    /// call sets it to 3 and Update counts it down.
    /// </summary>
    float buy_timer;

    /// <summary>
    /// Anchored positions for the name and description at x = -270, -360, -450 and -530. Awake
    /// builds them with the y taken from the layout, so only the horizontal offset changes.
    /// </summary>
    Vector2 vect2_270_name;
    Vector2 vect2_270_descr;

    Vector2 vect2_360_name;
    Vector2 vect2_360_descr;

    Vector2 vect2_450_name;
    Vector2 vect2_450_descr;

    Vector2 vect2_530_name;
    Vector2 vect2_530_descr;

    /// <summary>
    /// Last values shown for the one-level price and for plate 1's damage. Update rewrites those
    /// texts only when the new value differs, so the string formatting doesn't run every frame.
    /// </summary>
    double price1_prev;
    double click_damage_prev;

    /// <summary>
    /// Used only by plate 1, to show plusanimateicon while any tap gun upgrade can be bought.
    /// </summary>
    public TapGunSkills tapgunskills;
    public GameObject plusanimateicon;


    void Awake()
    {
        // The x1k check makes Awake run once: check_tapskillsplate_state may call it by hand
        // before Unity does, and a later call is skipped once the children are cached.
        if (x1k != null)
        {
            return;
        }
        // The base price table must be filled before check_activeskillbaseprices indexes into it.
        ActiveSkillPrices.fill_skillbaseprices();
        check_activeskillbaseprices();
        // Children are read by sibling index, so the order under this object must be x1k, x100,
        // x10, name, description, round image, price button, frame. The round image is child 5 and
        // the price button is child 6.
        x1k = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
        x100 = gameObject.transform.GetChild(1).GetComponent<RectTransform>();
        x10 = gameObject.transform.GetChild(2).GetComponent<RectTransform>();
        Name_text = gameObject.transform.GetChild(3).GetComponent<RectTransform>();
        Description_text = gameObject.transform.GetChild(4).GetComponent<RectTransform>();
        price_button = gameObject.transform.GetChild(6).GetComponent<RectTransform>();
        frame_rect = gameObject.transform.GetChild(7).GetComponent<RectTransform>();
        round_image = gameObject.transform.GetChild(5).GetComponent<Image>();

        Plate_Image = GetComponent<Image>();
        // Only y comes from the current layout; Update forces x to one of these four offsets.
        vect2_270_name = new Vector2(-270 , Name_text.anchoredPosition.y);
        vect2_270_descr = new Vector2(-270, Description_text.anchoredPosition.y);

        vect2_360_name = new Vector2(-360, Name_text.anchoredPosition.y);
        vect2_360_descr = new Vector2(-360 , Description_text.anchoredPosition.y);

        vect2_450_name = new Vector2(-450, Name_text.anchoredPosition.y);
        vect2_450_descr = new Vector2(-450, Description_text.anchoredPosition.y);

        vect2_530_name = new Vector2(-530 , Name_text.anchoredPosition.y);
        vect2_530_descr = new Vector2(-530 , Description_text.anchoredPosition.y);

    }

    /// <summary>
    /// Each frame runs three stages: the bonus text and level from STATIC_ATTR, then the price
    /// label and bulk buttons, then the grey state and the text offset, which reads the button
    /// visibility set just before.
    /// </summary>
    void Update()
    {
        //updates of plate
        switch (plate_number)
        {
            case 1:
                {
                    //DPH bonus of vorpal sword, tapgun bonus, buff, click damage
                    if ((STATIC_ATTR.click_damage * (STATIC_ATTR.buff_activated_flag == 1 ? 2 : 1) + STATIC_ATTR.tapgun_bonus_total) * STATIC_ATTR.vorpal_sword_multiplier != click_damage_prev)
                    {
                        click_damage_prev = (STATIC_ATTR.click_damage * (STATIC_ATTR.buff_activated_flag == 1 ? 2 : 1) + STATIC_ATTR.tapgun_bonus_total) * STATIC_ATTR.vorpal_sword_multiplier;

                        // Above 100000 the number goes through STATIC_ATTR.double_to_string; below
                        // that it is printed as a whole number.
                        if (click_damage_prev > 100000)
                        {
                            current_skillbonus_text.text = STATIC_ATTR.double_to_string(click_damage_prev) + " DPH";
                        }
                        else
                        {
                            current_skillbonus_text.text = click_damage_prev.ToString("0") + " DPH";
                        }

                        // The next-level gain is the raw damage step times the vorpal multiplier
                        // and the buff doubling, without tapgun_bonus_total. The 100000 threshold
                        // is tested on the raw step before those factors. This text refreshes only
                        // when the total DPH above changes.
                        if (next_click_damage() - STATIC_ATTR.click_damage > 100000)
                        {
                            current_skillbonus_plate1.text = "+" + STATIC_ATTR.double_to_string((next_click_damage() - STATIC_ATTR.click_damage) * STATIC_ATTR.vorpal_sword_multiplier * (STATIC_ATTR.buff_activated_flag == 1 ? 2 : 1)) + " DPH";
                        }
                        else
                        {
                            current_skillbonus_plate1.text = "+" + ((next_click_damage() - STATIC_ATTR.click_damage) * STATIC_ATTR.vorpal_sword_multiplier * (STATIC_ATTR.buff_activated_flag == 1 ? 2 : 1)).ToString("0") + " DPH";
                        }
                    }
                    skill_level = STATIC_ATTR.click_damage_level;
                    // The icon is switched only when its state disagrees with the upgrade check,
                    // so SetActive isn't called every frame.
                    if (!plusanimateicon.activeSelf && tapgunskills.can_buy_any_tapgun_skill_upgrade())
                    {
                        plusanimateicon.SetActive(true);
                    }
                    else if (plusanimateicon.activeSelf && !tapgunskills.can_buy_any_tapgun_skill_upgrade())
                    {
                        plusanimateicon.SetActive(false);
                    }
                }
                break;
            case 2:
                {
                    // buy_rain_of_blades adds 1 to this multiplier for each level after the first,
                    // and it is printed as a raw number.
                    current_skillbonus_text.text = STATIC_ATTR.rain_of_blades_multiplier + " HPS";
                    skill_level = STATIC_ATTR.rain_of_blades_level;
                }
                break;
            case 3:
                {
                    // The multiplier is a fraction: 0.051 becomes 5.1% GPH after multiplying by
                    // 100 and rounding to two places.
                    current_skillbonus_text.text = Math.Round(STATIC_ATTR.rain_of_gold_multiplier * 100, 2) + "% GPH";
                    skill_level = STATIC_ATTR.rain_of_gold_level;
                }
                break;
            case 4:
                {
                    // buy_wrath_of_sky adds 100 to this multiplier for each level after the first.
                    current_skillbonus_text.text = STATIC_ATTR.wrath_of_sky_multiplier + " hits at once";
                    skill_level = STATIC_ATTR.wrath_of_sky_level;
                }
                break;
            case 5:
                if (STATIC_ATTR.smash_level != 0)
                {
                    // Level 1 gives 1 × 0.01 + 4.99 = 5.00%, and each further level adds 0.01, so
                    // level 10 shows 5.09%. The fixed level-0 text is the same 5.00% as level 1.
                    current_skillbonus_text.text = "+" + (STATIC_ATTR.smash_level * 0.01f + 4.99f).ToString("0.00") + "% crit chance";
                }
                else
                {
                    current_skillbonus_text.text = "+5.00% crit chance";
                }
                skill_level = STATIC_ATTR.smash_level;
                break;
            case 6:
                if (STATIC_ATTR.call_to_arms_level != 0)
                {
                    // Level 1 gives 0.4 + 1.6 = 2.00, and each level adds 0.4, so level 5 shows
                    // x3.60. The level-0 text equals level 1's value, and case 7 uses the same
                    // formula.
                    current_skillbonus_text.text = "x" + (STATIC_ATTR.call_to_arms_level * 0.4f + 1.6f).ToString("0.00") + " mercs dmg";
                }
                else
                {
                    current_skillbonus_text.text = "x2.00 mercs dmg";
                }
                skill_level = STATIC_ATTR.call_to_arms_level;
                break;
            case 7:
                if (STATIC_ATTR.vorpal_sword_level != 0)
                {
                    current_skillbonus_text.text = "x" + (STATIC_ATTR.vorpal_sword_level * 0.4f + 1.6f).ToString("0.00") + " tap dmg";
                }
                else
                {
                    current_skillbonus_text.text = "x2.00 tap dmg";
                }
                skill_level = STATIC_ATTR.vorpal_sword_level;
                break;
            case 8:
                if (STATIC_ATTR.cash_magnet_level != 0)
                {
                    // Level 1 gives 0.1 + 1.9 = 2.00, and each level adds 0.1, so level 11 shows
                    // x3.00.
                    current_skillbonus_text.text = "x" + (STATIC_ATTR.cash_magnet_level * 0.1f + 1.9f).ToString("0.00") + " monster reward";
                }
                else
                {
                    current_skillbonus_text.text = "x2.00 monster reward";
                }
                skill_level = STATIC_ATTR.cash_magnet_level;
                break;
            case 9:
                {
                    // hits1 and hits2 are thresholds out of 10000 that shrink as the level rises;
                    // the current values use fury_level - 1 and the next-level ones use
                    // fury_level. At level 1, hits1 = 3000000/500 + 500 = 6500 and hits2 =
                    // 6600000/1100 + 3000 = 9000. That gives x2 = 65%, x3 = 90 - 65 = 25% and x4 =
                    // 100 - 25 - 65 = 10%, matching the fixed level-0 text.
                    float hits1 = 3000000f / (STATIC_ATTR.fury_level - 1 + 500) + 500;
                    float hits2 = 6600000f / (STATIC_ATTR.fury_level - 1 + 1100) + 3000;

                    float x2 = hits1 / 10000 * 100;
                    float x3 = hits2 / 10000 * 100 - x2;
                    float x4 = 100 - x3 - x2;
                    float hits11 = 3000000f / (STATIC_ATTR.fury_level + 500) + 500;
                    float hits22 = 6600000f / (STATIC_ATTR.fury_level + 1100) + 3000;
                    float x22 = hits11 / 10000 * 100;
                    float x33 = hits22 / 10000 * 100 - x22;
                    float x44 = 100 - x33 - x22; // x4 on next lvl

                    // Gains are next minus current; from level 1 to 2 they come to about +0.065%
                    // for x3 and +0.055% for x4. When either gain is 0.001 or less, both texts
                    // switch to four decimals so small steps still show.
                    float x3_bonus = x33 - x3; // x3 gain on next lvl
                    float x4_bonus = x44 - x4; // x4 gain on next lvl
                    if (STATIC_ATTR.fury_level != 0)
                    {
                        if (x3_bonus > 0.001f && x4_bonus > 0.001f)
                        {
                            current_skillbonus_text.text = "x3:" + x3.ToString("0.000") + "% x4:" + x4.ToString("0.000") + "%";
                            current_skillbonus_plate1.text = "x3:+" + x3_bonus.ToString("0.000") + "% x4:+" + x4_bonus.ToString("0.000") + "%";
                        }
                        else
                        {
                            current_skillbonus_text.text = "x3:" + x3.ToString("0.0000") + "% x4:" + x4.ToString("0.0000") + "%";
                            current_skillbonus_plate1.text = "x3:+" + x3_bonus.ToString("0.0000") + "% x4:+" + x4_bonus.ToString("0.0000") + "%";
                        }
                    }
                    else
                    {
                        // At level 0 only the current text is set, and current_skillbonus_plate1
                        // keeps whatever it held.
                        current_skillbonus_text.text = "x3:25.000% x4:10.000%";
                    }
                    skill_level = STATIC_ATTR.fury_level;
                    break;
                }
            case 10:
                {
                    // The factor -12000/(level + 500) + 25 rises toward 25 as the level grows.
                    // Level 1 gives 25 - 23.952 = 1.048, shown as x1.05, and level 2 gives about
                    // 1.096, a step of about +0.048. The branches below keep more decimals as the
                    // step falls below 0.01, 0.001 and 0.0001.
                    float atkspd = -12000f / (STATIC_ATTR.banner_of_light_level + 500) + 25;
                    float atkspd_on_nextlvl = -12000f / (STATIC_ATTR.banner_of_light_level + 1 + 500) + 25;

                    float bonustonext = atkspd_on_nextlvl - atkspd;
                    //x1.05 if 0 level. next atkspd - now atkspd = bonus to next lvl atkspd
                    if (STATIC_ATTR.banner_of_light_level != 0)
                    {
                        if (bonustonext > 0.01f)
                        {
                            current_skillbonus_text.text = "x" + atkspd.ToString("0.00") + " AtkSpd";
                            current_skillbonus_plate1.text = "+" + bonustonext.ToString("0.000") + "x";
                        }
                        else if (bonustonext > 0.001f)
                        {
                            current_skillbonus_text.text = "x" + atkspd.ToString("0.000") + " AtkSpd";
                            current_skillbonus_plate1.text = "+" + bonustonext.ToString("0.0000") + "x";
                        }
                        else if (bonustonext > 0.0001f)
                        {
                            current_skillbonus_text.text = "x" + atkspd.ToString("0.0000") + " AtkSpd";
                            current_skillbonus_plate1.text = "+" + bonustonext.ToString("0.00000") + "x";
                        }
                        else
                        {
                            current_skillbonus_text.text = "x" + atkspd.ToString("0.00000") + " AtkSpd";
                            current_skillbonus_plate1.text = "+" + bonustonext.ToString("0.000000") + "x";
                        }
                    }
                    else
                    {
                        // Level 0 shows x1.05, which is level 1's rounded value; the formula
                        // itself would give exactly 1 at level 0.
                        current_skillbonus_text.text = "x1.05 AtkSpd";
                    }
                    skill_level = STATIC_ATTR.banner_of_light_level;
                    break;
                }
            case 11:
                {
                    if (STATIC_ATTR.timetravel_level != 0)
                    {
                        // time2 - time is negative because the tap count falls as the level rises,
                        // so it prints as, for example, -20 taps below level 100.
                        float time = taps_for_timetravel_cd_on_level(STATIC_ATTR.timetravel_level);
                        float time2 = taps_for_timetravel_cd_on_level(STATIC_ATTR.timetravel_level + 1);
                        // More decimals are shown at higher levels because past level 1000 the
                        // per-level change keeps shrinking, and whole numbers would hide it.
                        if (STATIC_ATTR.timetravel_level < 1000)
                        {
                            current_skillbonus_text.text = Math.Round(time).ToString("0") + " taps for cd";
                            current_skillbonus_plate1.text = Math.Round(time2 - time).ToString("0") + " taps";
                        }
                        else if (STATIC_ATTR.timetravel_level < 6000)
                        {
                            current_skillbonus_text.text = time.ToString("0.00") + " taps for cd";
                            current_skillbonus_plate1.text = (time2 - time).ToString("0.00") + " taps";
                        }
                        else
                        {
                            current_skillbonus_text.text = time.ToString("0.000") + " taps for cd";
                            current_skillbonus_plate1.text = (time2 - time).ToString("0.000") + " taps";
                        }
                    }
                    else
                    {
                        // 10000 is the value taps_for_timetravel_cd_on_level gives at level 1.
                        current_skillbonus_text.text = "10000 taps for cd";
                    }
                    skill_level = STATIC_ATTR.timetravel_level;
                }
                break;
        }
        skill_lvl_text.text = "Lvl. " + skill_level;

        //checkers of prices
        if (_price(1) != price1_prev)
        {
            price1_prev = _price(1);
            STATIC_ATTR.doubleToString2(_price(1), ref price_text);
            price_text.text += "©";
            button_price_text.text = price_text.text;
        }
        
        if (buy_timer > 0)
        {
            // The countdown runs before the check below, so the bulk buttons hide on the frame the
            // timer reaches zero.
            buy_timer -= Time.deltaTime;
        }

        //1
        if (buy_timer > 0)
        {
            // Costs are cumulative, so with rising per-level costs price(10) ≤ price(100) ≤
            // price(1000), and the buttons appear in that order as money grows. Each button is
            // toggled only when its state must change.
            if (_price(10) <= STATIC_ATTR.money)
            {
                if (!x10.gameObject.activeSelf)
                {
                    x10.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x10.gameObject.activeSelf)
                {
                    x10.gameObject.SetActive(false);
                }
            }
            //2
            if (_price(100) <= STATIC_ATTR.money)
            {
                if (!x100.gameObject.activeSelf)
                {
                    x100.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x100.gameObject.activeSelf)
                {
                    x100.gameObject.SetActive(false);
                }
            }
            //3
            if (_price(1000) <= STATIC_ATTR.money)
            {
                if (!x1k.gameObject.activeSelf)
                {
                    x1k.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x1k.gameObject.activeSelf)
                {
                    x1k.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Outside the purchase window all three buttons are hidden without any price check.
            x1k.gameObject.SetActive(false);
            x100.gameObject.SetActive(false);
            x10.gameObject.SetActive(false);
        }

        //inactive grey plate update
        if (STATIC_ATTR.money < _price(1))
        {
            // The grey and normal looks switch only on a change of state, detected through
            // price_button's visibility. The two money conditions are complementary, so at most
            // one of the blocks runs per frame.
            if (price_button.gameObject.activeSelf)
            {
                price_button.gameObject.SetActive(false);
                Plate_Image.sprite = plate_grey;
                frame_rect.gameObject.SetActive(false);
                round_image.sprite = round_gray;
                // The price text colour changes with the plate, and the next-level bonus text
                // copies it.
                price_text.color = pplz_plate.color_255_255_255;
                current_skillbonus_plate1.color = price_text.color;
            }
        }

        //return grey
        if (STATIC_ATTR.money >= _price(1))
        {
            if (!price_button.gameObject.activeSelf)
            {
                price_button.gameObject.SetActive(true);
                Plate_Image.sprite = plate;
                frame_rect.gameObject.SetActive(true);
                round_image.sprite = round;
                price_text.color = pplz_plate.color_0_0_0;
                current_skillbonus_plate1.color = price_text.color;

            }
        }



        //move text left

        if (!x10.gameObject.activeSelf)
        {
            // The texts slide further left for each bulk button shown: none gives -270, x10 gives
            // -360, x10 and x100 give -450, and all three give -530.
            Name_text.anchoredPosition = vect2_270_name;
            Description_text.anchoredPosition = vect2_270_descr;
        }
        else if (!x100.gameObject.activeInHierarchy)
        {
            Name_text.anchoredPosition = vect2_360_name;
            Description_text.anchoredPosition = vect2_360_descr;
        }
        else if (!x1k.gameObject.activeInHierarchy)
        {
            Name_text.anchoredPosition = vect2_450_name;
            Description_text.anchoredPosition = vect2_450_descr;
        }
        else
        {
            Name_text.anchoredPosition = vect2_530_name;
            Description_text.anchoredPosition = vect2_530_descr;
        }
    }

    /// <summary>
    /// Maps each plate to its slot in ActiveSkillPrices.skills_baseprices, which is not in plate
    /// order (plate 5 reads slot 0, plate 7 slot 1, plate 2 slot 3). Plate 1 has no case and keeps
    /// its inspector baseprice.
    /// </summary>
    void check_activeskillbaseprices()
    {
        switch (this.plate_number)
        {
            case 2:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[3];
                    break;
                }
            case 3:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[5];
                    break;
                }
            case 4:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[4];
                    break;
                }
            case 5:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[0];
                    break;
                }
            case 6:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[2];
                    break;
                }
            case 7:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[1];
                    break;
                }
            case 8:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[6];
                    break;
                }
            case 9:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[7];
                    break;
                }
            case 10:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[8];
                    break;
                }
            case 11:
                {
                    baseprice = ActiveSkillPrices.skills_baseprices[9];
                    break;
                }

        }
    }

 
    /// <summary>
    /// Returns the taps needed for the time travel cooldown at a level, in three pieces. Up to
    /// level 100 it falls 20 per level from 10000 (level 100: 8020). Up to 1000 it falls 7 per
    /// level, from 7993 at 101 to 1700 at 1000. Beyond that it follows 482313/(level - 353.6) +
    /// 950, which gives 745 + 950 = 1695 at level 1001 and approaches 950 from above.
    /// </summary>
    public static float taps_for_timetravel_cd_on_level(int level)
    {
        float taps = 0;
        if (level <= 100)
        {
            taps = 10000 - (level - 1) * 20;
        }
        else if (level <= 1000)
        {
            taps = 10000 - (level - 100) * 7 - 2000;
        }
        else
        {
            taps = 482313f / (level - 353.6f) + 950;
        }
        return taps;
    } 


    public void buy_button_function()
    {
        // The timer and buy sound are set before the skill method checks money, so both happen
        // even when the purchase itself is refused.
        buy_timer = 3f;
        STATIC_ATTR.BuySound.Play_BuySound();
        switch (plate_number)
        {
            case 1:
                {
                    buy_click_damage();
                    break;
                }
            case 2:
                {
                    buy_rain_of_blades();
                    break;
                }
            case 3:
                {
                    buy_rain_of_gold();
                    break;
                }
            case 4:
                {
                    buy_wrath_of_sky();
                    break;
                }
            case 5:
                {
                    buy_smash();
                    break;
                }
            case 6:
                {
                    buy_call_to_arms();
                    break;
                }
            case 7:
                {
                    buy_vorpal_sword();
                    break;
                }
            case 8:
                {
                    buy_cash_magnet();
                    break;
                }
            case 9:
                {
                    buy_fury();
                    break;
                }
            case 10:
                {
                    buy_banner_of_light();
                    break;
                }
            case 11:
                {
                    buy_timetravel();
                    break;
                }
        }
    }

    // buy 10 1000
    public void buy_button_function(int x)
    {
        // Buys up to x levels by calling the single-level method x times. Each call checks money
        // against the price at the level then reached, so calls made after money runs short change
        // nothing.
        buy_timer = 3f;
        STATIC_ATTR.BuySound.Play_BuySound();
        switch (plate_number)
        {
            case 1:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_click_damage();
                    }
                    break;
                }
            case 2:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_rain_of_blades();
                    }
                    break;
                }
            case 3:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_rain_of_gold();
                    }
                    break;
                }
            case 4:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_wrath_of_sky();
                    }
                    break;
                }
            case 5:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_smash();
                    }
                    break;
                }
            case 6:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_call_to_arms();
                    }
                    break;
                }
            case 7:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_vorpal_sword();
                    }
                    break;
                }
            case 8:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_cash_magnet();
                    }
                    break;
                }
            case 9:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_fury();
                    }
                    break;
                }
            case 10:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_banner_of_light();
                    }
                    break;
                }
            case 11:
                {
                    for (int i = 0; i < x; i++)
                    {
                        buy_timetravel();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Cache for _price, holding the cumulative cost of the next 1, 10, 100 and 1000 levels; it is
    /// valid only while skill_level equals last_remembered_skill_level.
    /// </summary>
    int last_remembered_skill_level;
    double price1_mem;
    double price10_mem;
    double price100_mem;
    double price1000_mem;

    /// <summary>
    /// Returns the cost of buying x levels from skill_level. For x of 1, 10, 100 or 1000 it serves
    /// the cache while the level is unchanged. The extra test stops the field defaults (level 0,
    /// cache 0) from counting as a hit, so level 0 is computed before it is cached.
    /// </summary>
    double _price(int x)
    {
        if (skill_level == last_remembered_skill_level && (x == 1 || x == 10 || x == 100 || x == 1000) && (skill_level != 0 || price1_mem != 0))
        {
            if (x == 1)
            {
                return price1_mem;
            }
            if (x == 10)
            {
                return price10_mem;
            }
            if (x == 100)
            {
                return price100_mem;
            }
            return price1000_mem;
        }

        if (x == 1 || x == 10 || x == 100 || x == 1000)
        {
            last_remembered_skill_level = skill_level;
            // One pass over the next 1000 levels fills all four entries, rounding the running sum
            // up after 1, 10, 100 and 1000 levels. With the 1.16 growth, baseprice 10 and level 0,
            // price(1) = 10 and price(10) = 10 × (1.16^10 - 1)/0.16 ≈ 213.2, stored as 214.
            double current_nextprice = 0;
            for (int i = skill_level; i < skill_level + 1000; i++)
            {
                switch (plate_number)
                {
                    case 1:
                        {
                            // Plate 1 reads each level's cost from the AllPossibleStaticShit table
                            // instead of baseprice.
                            current_nextprice += AllPossibleStaticShit.get_tapdamageprice_value(i);
                            if (i == skill_level)
                            {
                                price1_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 9)
                            {
                                price10_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 99)
                            {
                                price100_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 999)
                            {
                                price1000_mem = Math.Ceiling(current_nextprice);
                            }
                        }
                        break;
                    case 3:
                    case 8:
                        {
                            // Plates 3 and 8 double their cost each level: baseprice 100 at level
                            // 2 gives price(1) = 400 and price(10) = 100 × (2^12 - 4) = 409200.
                            // Once skill_level + 999 reaches 1024, 2^i exceeds the double range
                            // and the sum becomes infinity, so the x1k button stays hidden.
                            current_nextprice += baseprice * Math.Pow(2, i);
                            if (i == skill_level)
                            {
                                price1_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 9)
                            {
                                price10_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 99)
                            {
                                price100_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 999)
                            {
                                price1000_mem = Math.Ceiling(current_nextprice);
                            }
                        }
                        break;
                    default:
                        {
                            // All other plates grow by a factor of 1.16 per level.
                            current_nextprice += baseprice * Math.Pow(1.16f, i);
                            if (i == skill_level)
                            {
                                price1_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 9)
                            {
                                price10_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 99)
                            {
                                price100_mem = Math.Ceiling(current_nextprice);
                            }
                            if (i == skill_level + 999)
                            {
                                price1000_mem = Math.Ceiling(current_nextprice);
                            }
                        }
                        break;
                }
            }
            if (x == 1)
            {
                return price1_mem;
            }
            if (x == 10)
            {
                return price10_mem;
            }
            if (x == 100)
            {
                return price100_mem;
            }
            return price1000_mem;
        }

        // Counts other than 1, 10, 100 and 1000 are summed here with a growth factor of 1.5 and
        // are not cached.
        double other_price = 0;
        for (long i = skill_level; i < skill_level + x; i++)
        {
            other_price += baseprice * Math.Pow(1.5f, i);
        }

        return Math.Ceiling(other_price);
    }

    //CLICK DAMAGE
    public void buy_click_damage()
    {
        // Click damage is priced straight from the table at the current STATIC_ATTR level rather
        // than through _price. After paying, the damage is re-read from the table at the new
        // level.
        if (STATIC_ATTR.money - AllPossibleStaticShit.get_tapdamageprice_value(STATIC_ATTR.click_damage_level) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - AllPossibleStaticShit.get_tapdamageprice_value(STATIC_ATTR.click_damage_level);
            STATIC_ATTR.click_damage_level++;
            STATIC_ATTR.click_damage = AllPossibleStaticShit.get_tapdamage_value(STATIC_ATTR.click_damage_level);
            skill_level = STATIC_ATTR.click_damage_level;
            // Of the buy methods, only this one sets plates_event_agregator.saveflag.
            plates_event_agregator.saveflag = 1;

        }
    }

    /// <summary>
    /// Gives the damage at the level after the current one; Update subtracts the current damage
    /// from it to get the next-level gain.
    /// </summary>
    public double next_click_damage()
    {
        return AllPossibleStaticShit.get_tapdamage_value(STATIC_ATTR.click_damage_level + 1);
    }

    // RAIN OF BLADES
    public void buy_rain_of_blades()
    {
        // _price(1) is evaluated twice but hits the cache, so the amount checked and the amount
        // paid are equal.
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            // The first level only unlocks the skill; the multiplier rises by 1 from the second
            // level on. Rain of gold (+0.001) and wrath of sky (+100) follow the same pattern
            // below.
            if (STATIC_ATTR.rain_of_blades_level > 0)
            {
                STATIC_ATTR.rain_of_blades_multiplier++;
            }
            STATIC_ATTR.rain_of_blades_level++;
            skill_level = STATIC_ATTR.rain_of_blades_level;
        }
    }

    // RAIN OF GOLD
    public void buy_rain_of_gold()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            if (STATIC_ATTR.rain_of_gold_level > 0)
            {
                // 0.001 appears as 0.1% on the plate's GPH text.
                STATIC_ATTR.rain_of_gold_multiplier += 0.001f;
            }
            STATIC_ATTR.rain_of_gold_level++;
            skill_level = STATIC_ATTR.rain_of_gold_level;
        }
    }

    // WRATH OF SKY
    public void buy_wrath_of_sky()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            if (STATIC_ATTR.wrath_of_sky_level > 0)
            {
                STATIC_ATTR.wrath_of_sky_multiplier += 100;
            }
            STATIC_ATTR.wrath_of_sky_level++;
            skill_level = STATIC_ATTR.wrath_of_sky_level;
        }
    }

    // SMASH
    public void buy_smash()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            // Only the level is stored, and Update derives the shown bonus from it.
            STATIC_ATTR.smash_level++;
            skill_level = STATIC_ATTR.smash_level;
        }
    }

    // CALL TO ARMS
    public void buy_call_to_arms()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            STATIC_ATTR.call_to_arms_level++;
            skill_level = STATIC_ATTR.call_to_arms_level;
        }
    }

    // VORPAL SWORD
    public void buy_vorpal_sword()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            STATIC_ATTR.vorpal_sword_level++;
            skill_level = STATIC_ATTR.vorpal_sword_level;
        }
    }

    // CASH MAGNET
    public void buy_cash_magnet()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            STATIC_ATTR.cash_magnet_level++;
            skill_level = STATIC_ATTR.cash_magnet_level;
        }
    }

    // FURY OF GODS
    public void buy_fury()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            STATIC_ATTR.fury_level++;
            skill_level = STATIC_ATTR.fury_level;

        }

    }

    // BANNER OF LIGHT
    public void buy_banner_of_light()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            STATIC_ATTR.banner_of_light_level++;
            skill_level = STATIC_ATTR.banner_of_light_level;

        }
        
    }

    // Time Travel
    public void buy_timetravel()
    {
        if (STATIC_ATTR.money - _price(1) >= 0)
        {
            STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
            STATIC_ATTR.timetravel_level++;
            skill_level = STATIC_ATTR.timetravel_level;
            // Runs after the level is raised, so the cooldown routine is called with the new level
            // already in STATIC_ATTR.
            timer_for_tapskills.count_timetravel_cd();

        }
    }

    /// <summary>
    /// Refreshes the plate on demand. If Awake has not run yet (x1k still null), it runs Awake
    /// first, then calls Update, which also counts buy_timer down by the current Time.deltaTime. It
    /// then repeats the bulk-button, grey-state and text-offset steps, testing all three buttons
    /// with activeSelf.
    /// </summary>
    public void check_tapskillsplate_state()
    {
        if (x1k == null)
        {
            Awake();
        }

        Update();

        if (buy_timer > 0)
        {
            //1
            if (_price(10) <= STATIC_ATTR.money)
            {
                if (!x10.gameObject.activeSelf)
                {
                    x10.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x10.gameObject.activeSelf)
                {
                    x10.gameObject.SetActive(false);
                }
            }

            //2
            if (_price(100) <= STATIC_ATTR.money)
            {
                if (!x100.gameObject.activeSelf)
                {
                    x100.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x100.gameObject.activeSelf)
                {
                    x100.gameObject.SetActive(false);
                }
            }

            //3
            if (_price(1000) <= STATIC_ATTR.money)
            {
                if (!x1k.gameObject.activeSelf)
                {
                    x1k.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x1k.gameObject.activeSelf)
                {
                    x1k.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            x1k.gameObject.SetActive(false);
            x100.gameObject.SetActive(false);
            x10.gameObject.SetActive(false);
        }

        //inactive grey plate update
        if (STATIC_ATTR.money < _price(1))
        {
            if (price_button.gameObject.activeSelf)
            {
                price_button.gameObject.SetActive(false);
                Plate_Image.sprite = plate_grey;
                frame_rect.gameObject.SetActive(false);
                round_image.sprite = round_gray;
                price_text.color = pplz_plate.color_255_255_255;
                current_skillbonus_plate1.color = price_text.color;
            }
        }

        //return grey
        if (STATIC_ATTR.money >= _price(1))
        {
            if (!price_button.gameObject.activeSelf)
            {
                price_button.gameObject.SetActive(true);
                Plate_Image.sprite = plate;
                frame_rect.gameObject.SetActive(true);
                round_image.sprite = round;
                price_text.color = pplz_plate.color_0_0_0;
                current_skillbonus_plate1.color = price_text.color;
            }
        }

        //move text left
        
        if (!x10.gameObject.activeSelf)
        {
            Name_text.anchoredPosition = vect2_270_name;
            Description_text.anchoredPosition = vect2_270_descr;
        }
        else if (!x100.gameObject.activeSelf)
        {
            Name_text.anchoredPosition = vect2_360_name;
            Description_text.anchoredPosition = vect2_360_descr;
        }
        else if (!x1k.gameObject.activeSelf)
        {
            Name_text.anchoredPosition = vect2_450_name;
            Description_text.anchoredPosition = vect2_450_descr;
        }
        else
        {
            Name_text.anchoredPosition = vect2_530_name;
            Description_text.anchoredPosition = vect2_530_descr;
        }




    }// endof mehods 

} // endof scrript
