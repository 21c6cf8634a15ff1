/*
 * Each frame, this plate refreshes one mercenary's next-form upgrade from the static Mercenaries
 * arrays and STATIC_ATTR.money: the price, the description, the DPS of the next form, and the buy
 * button's visibility and tint. Update runs the checks in a fixed order, and at form 4 the button
 * hides and the texts clear. A buy click is handled in one of two ways. If no mercenary has an
 * incarnation above 0 yet, it stores soldier_number in MercUpgradeInfo and opens that panel.
 * Otherwise it upgrades at once and plays the lightning effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class MercSkillPlateMercUpgrade : MonoBehaviour {

	public int soldier_number = 0;
	public Mercenaries merc_controller;
	public Text skill_description, skill_price;
	public Button buy_button;
	public Image buybutton_image, skillplate_frame;
	public Text bottom_text;
	public STATIC_ATTR stat_attr_instance;
	public pplz_bonus_funcs whitefromskills;
	/// <summary>
	/// Becomes 1 once any mercenary's incarnation is above 0, and nothing here resets it. While it
	/// is 0, buying goes through the confirmation panel.
	/// </summary>
	private int atleastonesoldierupgradebought = 0;
	private pplz pplz_controller;

	/// <summary>
	/// Start finds these three components by tag and overwrites any inspector value for
	/// whitefromskills and stat_attr_instance.
	/// </summary>
	void Start () {
		whitefromskills = GameObject.FindGameObjectWithTag("whitefromskills").GetComponent<pplz_bonus_funcs> ();
		stat_attr_instance = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<STATIC_ATTR> ();
		pplz_controller = GameObject.FindGameObjectWithTag ("pplz").GetComponent<pplz>();
	}
	
	/// <summary>
	/// Price runs before availability. So when the button is re-shown, the price text only updates
	/// on the following frame.
	/// </summary>
	void Update () {
		check_skillprice ();
		check_description ();
		check_skillbuy_availability();
		check_atleastonesoldierupgradebought ();
	}

	void check_atleastonesoldierupgradebought(){
		// Stops at the first mercenary whose incarnation is above 0.
		for (int x = 0; x < Mercenaries.mercs_incarnation.Length; x++) {
			if (Mercenaries.mercs_incarnation[x] > 0){
				atleastonesoldierupgradebought = 1;
				break;
			}
		}
	}

	public void BuySoldierReborn(){
		
		// For the first upgrade ever, this branch only opens the info panel, and that panel's
		// BuyMercUpgrade does the actual upgrade. A rejected click (not owned, already form 4, or
		// too little money) just plays the click sound.
		if (atleastonesoldierupgradebought == 0) {
			if (Mercenaries.mercs_count [soldier_number] > 0) {
				if (Mercenaries.mercs_incarnation [soldier_number] < 4) {
					// The next form's price sits in column incarnation+1. For example, at
					// incarnation 0 with money 100 and a price of 80, 100-80=20 passes the check.
					if (STATIC_ATTR.money - Mercenaries.mercs_baseprices [soldier_number, Mercenaries.mercs_incarnation [soldier_number] + 1] >= 0) {
						MercUpgradeInfo.soldier_number = soldier_number;
						stat_attr_instance.mercupgradeinfo.gameObject.SetActive (true);
						STATIC_ATTR.SoundButtons.play_AnyButtonClick ();
						whitefromskills.X_it ();
					} else {
						STATIC_ATTR.SoundButtons.play_AnyButtonClick ();
					}
				} else {
					STATIC_ATTR.SoundButtons.play_AnyButtonClick ();
				}
			} else {
				STATIC_ATTR.SoundButtons.play_AnyButtonClick ();
			}
		} else {
		
			// Later upgrades skip the panel and apply immediately after the same three checks.
			if (Mercenaries.mercs_count [soldier_number] > 0) {
				if (Mercenaries.mercs_incarnation [soldier_number] < 4) {
					if(STATIC_ATTR.money - Mercenaries.mercs_baseprices [soldier_number, Mercenaries.mercs_incarnation [soldier_number]+1] >= 0){
						Mercenaries.RebornUpgradeSoldier(soldier_number);
						pplz_controller.ligthning_on_soldier_with_number (soldier_number);
						whitefromskills.X_it ();
					} else {
						STATIC_ATTR.SoundButtons.play_AnyButtonClick ();
					}
				} else {
					STATIC_ATTR.SoundButtons.play_AnyButtonClick();
				}
			} else {
				STATIC_ATTR.SoundButtons.play_AnyButtonClick();
			}
		
		}
	}
	
	public void check_description(){
		// The form number shown is incarnation+2: incarnation 0 reads "to 2 form", 2 reads "to 4
		// form", 3 reads "last form", and 4 gives the final message.
		if (Mercenaries.mercs_incarnation[soldier_number] < 3) {
			if (skill_description.text != "Upgrade " + Mercenaries.mercs_names[soldier_number] + " to " + (Mercenaries.mercs_incarnation[soldier_number]+2) + " form") {
				skill_description.text = "Upgrade " + Mercenaries.mercs_names[soldier_number] + " to " + (Mercenaries.mercs_incarnation[soldier_number]+2) + " form";
			}
		} else if (Mercenaries.mercs_incarnation[soldier_number] < 4) {
			if (skill_description.text != "Upgrade " + Mercenaries.mercs_names[soldier_number] + " to last form") {
				skill_description.text = "Upgrade " + Mercenaries.mercs_names[soldier_number] + " to last form";
			}
		} else if (skill_description.text != Mercenaries.mercs_names[soldier_number] + " the greatest now"){
			skill_description.text = Mercenaries.mercs_names[soldier_number] + " the greatest now";
		}
		
		// The DPS shown is the base damage of the next form. At form 4 there is no next form, so
		// the text is cleared.
		if (Mercenaries.mercs_incarnation[soldier_number] < 4) {
			if (bottom_text.text != STATIC_ATTR.double_to_string (Mercenaries.mercs_basedamage [soldier_number, Mercenaries.mercs_incarnation [soldier_number] + 1]) + " DPS") {
				bottom_text.text = STATIC_ATTR.double_to_string (Mercenaries.mercs_basedamage [soldier_number, Mercenaries.mercs_incarnation [soldier_number] + 1]) + " DPS";
			}
		} else if (bottom_text.text != string.Empty){
			bottom_text.text = string.Empty;
		}
	}
		
	public void check_skillprice(){
		
		// Price only updates while the button is active. When form 4 is reached, this still clears
		// it in the same frame, before check_skillbuy_availability hides the button.
		if (buy_button.gameObject.activeSelf) {
			if (Mercenaries.mercs_incarnation[soldier_number] < 4) {
				if (skill_price.text != STATIC_ATTR.double_to_string(Mercenaries.mercs_baseprices [soldier_number, Mercenaries.mercs_incarnation [soldier_number]+1])+"©") {
					skill_price.text = STATIC_ATTR.double_to_string(Mercenaries.mercs_baseprices [soldier_number, Mercenaries.mercs_incarnation [soldier_number]+1])+"©";
				} 
			} else if (skill_price.text != string.Empty){
				skill_price.text = string.Empty;
			}
		}
		
	}
	
	public void check_skillbuy_availability(){
		if (Mercenaries.mercs_incarnation[soldier_number] < 4) {
			if (buy_button.gameObject.activeSelf == false) {
				buy_button.gameObject.SetActive (true);
			}

			// White means owned and affordable, gray means not. Comparing against white makes each
			// color write happen only when the state changes.
			if (Mercenaries.mercs_count[soldier_number] > 0){
					if (STATIC_ATTR.money - Mercenaries.mercs_baseprices [soldier_number, Mercenaries.mercs_incarnation [soldier_number]+1] >= 0) {
						if (buybutton_image.color != Color.white) {
							buybutton_image.color = Color.white;
							skillplate_frame.color = Color.white;
						}
					} else {
						if (buybutton_image.color == Color.white) {
							buybutton_image.color = TapGunSkills.gray;
							skillplate_frame.color = TapGunSkills.gray;
						}
					}
			}  else {
				if (buybutton_image.color == Color.white) {
					buybutton_image.color = TapGunSkills.gray;
					skillplate_frame.color = TapGunSkills.gray;
				}
			}
		} else {
			// At the last form, the button is hidden and the frame goes back to white whatever the
			// money.
			if (buy_button.gameObject.activeSelf) {
				buy_button.gameObject.SetActive (false);
			}
			if (skillplate_frame.color != Color.white) {
				skillplate_frame.color = Color.white;
					}
		}		
	}
	
}
