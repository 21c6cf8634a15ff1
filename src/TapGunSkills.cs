/*
 * Sells a fixed row of one-time tap-gun upgrades, each unlocked by a minimum tap-gun skill level
 * and priced from the plate's base price. Start caches each row's frame image, buy button and cost
 * label, and computes its cost once. Update then repaints every row each frame as bought,
 * affordable or locked, reading money, purchase flags and skill level from STATIC_ATTR and
 * TapGunPlate. ShowMe and can_buy_any_tapgun_skill_upgrade can run before Unity's Start, so both
 * initialise on demand; can_buy also records which row ShowMe should scroll to.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TapGunSkills : MonoBehaviour {
    public tap_skills_plate TapGunPlate;
    public GameObject[] full_strings;
    private Image[] string_frameimages;
    private Image[] string_buybuttons;
    /// <summary>
    /// Skill level each row needs, one entry per row; rows are looked up by index here, in
    /// upgrade_costs and in STATIC_ATTR.tapgun_bonuses_bought_flags, so full_strings must not be
    /// longer than this array or the flags array.
    /// </summary>
    private int[] level_need = new int[] { 10, 25, 50, 75, 100, 125, 150, 200, 500, 1000 };
	private double[] upgrade_costs;

    private Color white = Color.white;
    public static Color gray = STATIC_ATTR.color_to_float(144, 144, 144);

    public Text lvlText;
    public Text dpsText;

    private Text[] costTexts;

    public RectTransform TapGunSkillScrollViewContent;
    private int PossibleBuySkillIndex = 0;

    private void Start() {
        // Start may already have been called by ShowMe or can_buy_any_tapgun_skill_upgrade; the
        // null check keeps the caches from being built twice.
        if(upgrade_costs != null) {
            return;
        }

        upgrade_costs = new double[full_strings.Length];
        string_frameimages = new Image[full_strings.Length];
        string_buybuttons = new Image[full_strings.Length];
        costTexts = new Text[full_strings.Length];

        for (int i = 0; i < full_strings.Length; i++) {
            upgrade_costs[i] = calculate_upgrade_cost_withindex(i);
            // Each row prefab is expected to have its buy button as child 1, with the cost label
            // as that button's first child.
            costTexts[i] = full_strings[i].transform.GetChild(1).GetChild(0).GetComponent<Text>();

            // Costs above 100000 go through STATIC_ATTR.double_to_string; smaller ones print as
            // whole numbers.
            if (upgrade_costs[i] > 100000) {
                costTexts[i].text = STATIC_ATTR.double_to_string(upgrade_costs[i]) + "©";
            }
            else {
                costTexts[i].text = upgrade_costs[i].ToString("0") + "©";
            }

            string_frameimages[i] = full_strings[i].GetComponent<Image>();
            string_buybuttons[i] = full_strings[i].transform.GetChild(1).GetComponent<Image>();
        }
    }

    private void Update() {
        update_lvltext_and_dpstext();
        for (int i = 0; i < full_strings.Length; i++) {
            // Bought rows take priority, so a bought row never shows as affordable or locked; a
            // row counts as affordable only when both money and skill level are enough.
            if (STATIC_ATTR.tapgun_bonuses_bought_flags[i] == 1) {
                mark_as_bought_string_withindex(i);
            }
            else if (STATIC_ATTR.money >= upgrade_costs[i] && TapGunPlate.skill_level >= level_need[i]) {
                made_available_to_buy_string_withindex(i);
            }
            else {
                made_unavailable_to_buy_string_withindex(i);
            }
        }
    }

    public void update_lvltext_and_dpstext() {

        // Comparing before assigning avoids rewriting the label every frame when nothing changed.
        if (lvlText.text != "Level " + TapGunPlate.skill_level) {
            lvlText.text = "Level " + TapGunPlate.skill_level;
        }

        if(dpsText.text != TapGunPlate.current_skillbonus_text.text) {
            dpsText.text = TapGunPlate.current_skillbonus_text.text;
        }
    }

    public void ShowMe() {
        if (upgrade_costs == null) {
            Start();
        }

        Update();
        // Rows below index 4 scroll the content to y -20, later rows to y 181, so the first
        // purchasable row found by can_buy_any_tapgun_skill_upgrade is brought into view.
        if(PossibleBuySkillIndex < 4) {
            TapGunSkillScrollViewContent.localPosition = new Vector2(TapGunSkillScrollViewContent.localPosition.x, -20);
        } else {
            TapGunSkillScrollViewContent.localPosition = new Vector2(TapGunSkillScrollViewContent.localPosition.x, 140 + 20 + 21);
        }
        gameObject.SetActive(true);
        STATIC_ATTR.SoundButtons.play_AnyButtonClick();
    }

    public void Xit() {
        gameObject.SetActive(false);
    }

    private void made_available_to_buy_string_withindex(int index) {
        // The button colour doubles as a state marker: the repaint only runs when the row was not
        // already white, so repeated frames cost one comparison.
        if (string_buybuttons[index].color != white) {
            string_buybuttons[index].color = white;
            string_frameimages[index].color = white;
            if (!string_buybuttons[index].gameObject.activeSelf) {
                string_buybuttons[index].gameObject.SetActive(true);
            }
        }
    }

    private void made_unavailable_to_buy_string_withindex(int index) {
        if (string_buybuttons[index].color != gray) {
            string_buybuttons[index].color = gray;
            string_frameimages[index].color = gray;
            if (!string_buybuttons[index].gameObject.activeSelf) {
                string_buybuttons[index].gameObject.SetActive(true);
            }
        }
    }

    private void mark_as_bought_string_withindex(int index) {
        // Runs only while the button is still visible, so it hides the button once and forces the
        // frame back to white.
        if (string_buybuttons[index].gameObject.activeSelf) {
            string_buybuttons[index].gameObject.SetActive(false);
            string_frameimages[index].color = white;
        }
    }

    //Exponent pricing formula 
    private double calculate_upgrade_cost_withindex(int i) {
        double TotalCost = TapGunPlate.baseprice;
        // Sums baseprice·1.07^j for j from 0 to level_need[i]−1, plus one extra baseprice; for row
        // 0 (10 steps) that is about 14.82·baseprice, so a base price of 10 gives 148 after
        // flooring.
        for (int j = 0; j < level_need[i]; j++) {
            TotalCost = TotalCost + TapGunPlate.baseprice * System.Math.Pow(1.07, j);
        }
        return System.Math.Floor(TotalCost);
    }

    public void buy_skill_with_index(int index) {
        // Money, purchase flag and level are all checked again here, since the button can be
        // pressed in a frame before Update repaints; any failed check only plays the click sound.
        if (STATIC_ATTR.money - upgrade_costs[index] >= 0) {
            if (STATIC_ATTR.tapgun_bonuses_bought_flags[index] == 0) {
                if (TapGunPlate.skill_level >= level_need[index]) {
                    int bonus_level = 0;
                    // Rows 0–5 add 1 percent, 6–8 add 2 and row 9 adds 3; any other index adds
                    // nothing but is still marked bought.
                    switch (index) {
                        case 0: { bonus_level = 1; break; }
                        case 1: { bonus_level = 1; break; }
                        case 2: { bonus_level = 1; break; }
                        case 3: { bonus_level = 1; break; }
                        case 4: { bonus_level = 1; break; }
                        case 5: { bonus_level = 1; break; }
                        case 6: { bonus_level = 2; break; }
                        case 7: { bonus_level = 2; break; }
                        case 8: { bonus_level = 2; break; }
                        case 9: { bonus_level = 3; break; }
                    }
                    STATIC_ATTR.tapgun_pplzdamage_bonus_percent += bonus_level;
                    STATIC_ATTR.tapgun_bonuses_bought_flags[index] = 1;
                    STATIC_ATTR.money = STATIC_ATTR.money - upgrade_costs[index];
                    STATIC_ATTR.BuySound.Play_BuySound();
                    // Notifies plates_event_agregator and sets its saveflag so the new bonus and
                    // money total are picked up and saved.
                    plates_event_agregator.ChangeNow();
                    plates_event_agregator.saveflag = 1;
                }
                else {
                    STATIC_ATTR.SoundButtons.play_AnyButtonClick();
                }
            }
            else {
                STATIC_ATTR.SoundButtons.play_AnyButtonClick();
            }
        }
        else {
            STATIC_ATTR.SoundButtons.play_AnyButtonClick();
        }
    }

    public bool can_buy_any_tapgun_skill_upgrade() {
        if(upgrade_costs == null) {
            Start();
            Update();
        }

        // Stops at the first unbought, affordable and unlocked row and keeps its index for ShowMe;
        // it falls back to 0 when no row qualifies.
        for (int i = 0; i < full_strings.Length; i++) {
            if(STATIC_ATTR.tapgun_bonuses_bought_flags[i] == 0) {
                if (STATIC_ATTR.money >= upgrade_costs[i] && TapGunPlate.skill_level >= level_need[i]) {
                    PossibleBuySkillIndex = i;
                    return true;
                }
            }
        }
        PossibleBuySkillIndex = 0;
        return false;
    }
}
