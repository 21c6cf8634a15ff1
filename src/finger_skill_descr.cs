/*
 * Fills a skill tooltip panel: for a skill index 0–10 it sets the panel height, name and
 * description from three parallel arrays. It then adds a line built from the player's current
 * level for that skill, plus the durations and cooldowns kept in timer_for_tapskills. Calling it
 * shows the panel and plays the button click sound, and Xit hides the panel again.
 */
using UnityEngine;
using System; 
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class finger_skill_descr : MonoBehaviour {

	public RectTransform middle;
	public Text skillname;
	public Text skilldescr;
	string[] skillnames = new string[]{ "Smash", "Vorpal sword", "Call to arms", "Rain of blades", "Wrath of sky", "Rain of gold", "Cash magnet", "Fury" 
										, "Banner of light", "Timetravel", "Reborn" };
	string[] skilldescrs = new string[] { "This proven by aeon of battles aiming tactic temporary improves chance of causing critical strike while active."
		,"Mystic powers that hide in this tiny ancient sword can multiply your tap damage for a short time."
		,"Song of bravery could make your pals' fists hit stronger temporary multiplying their damage."
		,"Rain of cold and sharp steel pouring on your adversary's heads and butts causing several hits in a second."
		,"May it be some angry gods or some serious ion cannon – anyway here is one mighty punch from above to resolve some of your problems. Causes some hits in a blink."
		,"It's raining cash! Hallelujah! Each hit drops a pile of coins. A few percents of reward being precise."
		,"Ancient artifact causes only rich monsters attack you. While it is in game reward from every monster is being multiplied."
		,"Your fists are filled with rage and your punches are so strong that they deal double, triple or even quadriple amount of damage. Critical hits still possible."
		,"You could think it's only a stick with some cloth on it but such inspiration for your pals makes their hearts go faster highly multiplying their attack speed."
		,"Don't allow the illusion of time stop you. Just go on, pick the skill you need the most and use it."
		,"Reset world and start new with bonuses."};
	
	/// <summary>
	/// Heights of the middle panel, one per skill in the same order as skillnames, so longer
	/// descriptions get more room.
	/// </summary>
	float[] middles = new float[] { 185f, 60f, 60f, 70f, 160f, 110f, 160f, 390f, 215f, 110f, 75f };
	public void descr_of_skill_with_index(int index)
	{		
		// The index must be between 0 and 10, or these array lookups throw.
		middle.sizeDelta = new Vector2 (middle.sizeDelta.x, middles [index]);
		skillname.text = skillnames[index]; 
		skilldescr.text = skilldescrs[index] + current_bonus(index);
		this.gameObject.SetActive (true);
		STATIC_ATTR.SoundButtons.play_AnyButtonClick ();
	}//End of descr_of_skill_with_index()

	public void Xit()
	{
		this.gameObject.SetActive (false);
	}

	string current_bonus(int index)
	{
		// The tooltip order does not match the timer order, so each case picks its own
		// timer_for_tapskills slot (Smash uses 2, Rain of blades 0, Rain of gold 9). A level of 0
		// shows the level-1 value or a fixed default.
		switch (index) { 

		case 0:
			// Level 10 gives 10 × 0.01 + 4.99 = 5.09%; duration adds a bonus and cooldown
			// subtracts one.
			return "\n\nCritical Tap chance +" + ((STATIC_ATTR.smash_level > 0 ? STATIC_ATTR.smash_level : 1) * 0.01f + 4.99f).ToString("0.00") + "% on " +
				(timer_for_tapskills.Timers_duration [2] + timer_for_tapskills.skill_duration_bonus_time(2)).ToString("0") 
				+" seconds.\nCooldown: " + (timer_for_tapskills.Timers_cd_duration[2] - timer_for_tapskills.skill_cd_bonus_time(2)).ToString ("0") + " seconds.";
		case 1:
			// Level 3 gives 3 × 0.4 + 1.6 = 2.80 times the tap damage.
			return "\n\nTap damage x" + ((STATIC_ATTR.vorpal_sword_level > 0 ? STATIC_ATTR.vorpal_sword_level : 1) * 0.4f + 1.6f).ToString("0.00") + " on " +
				(timer_for_tapskills.Timers_duration [1] + timer_for_tapskills.skill_duration_bonus_time(1)).ToString("0") 
				+ " seconds.\nCooldown: " + (timer_for_tapskills.Timers_cd_duration[1] - timer_for_tapskills.skill_cd_bonus_time(1)).ToString ("0") + " seconds.";
		case 2:
			return "\n\nMercs damage x" + ((STATIC_ATTR.call_to_arms_level > 0 ? STATIC_ATTR.call_to_arms_level : 1) * 0.4f + 1.6f).ToString("0.00") + " on " +
				(timer_for_tapskills.Timers_duration [3] + timer_for_tapskills.skill_duration_bonus_time(3)).ToString("0") 
				+ " seconds.\nCooldown: " + (timer_for_tapskills.Timers_cd_duration[3] - timer_for_tapskills.skill_cd_bonus_time(3)).ToString ("0") + " seconds.";
		case 3:
			return "\n\n" + (STATIC_ATTR.rain_of_blades_level > 0 ? STATIC_ATTR.rain_of_blades_multiplier : 10).ToString("0") + " hits per second on " +
				(timer_for_tapskills.Timers_duration [0]+ timer_for_tapskills.skill_duration_bonus_time(0)).ToString("0") 
				+ " seconds.\nCooldown: " + (timer_for_tapskills.Timers_cd_duration[0] - timer_for_tapskills.skill_cd_bonus_time(0)).ToString ("0") + " seconds.";
		case 4:
			return "\n\n" + (STATIC_ATTR.wrath_of_sky_level > 0 ? STATIC_ATTR.wrath_of_sky_multiplier : 1000).ToString("0") + " hits at once.\nCooldown: " 
				+ (timer_for_tapskills.Timers_cd_duration[4] - timer_for_tapskills.skill_cd_bonus_time(4)).ToString ("0") + " seconds.";
		case 5:
			return "\n\n+" + (Math.Round((STATIC_ATTR.rain_of_gold_level > 0 ? STATIC_ATTR.rain_of_gold_multiplier : 0.001f) * 100f, 2)).ToString("0.00") 
				+ "% of Monster reward per hit on " + (timer_for_tapskills.Timers_duration [9] + timer_for_tapskills.skill_duration_bonus_time(9)).ToString("0") 
				+ " seconds.\nCooldown: " + (timer_for_tapskills.Timers_cd_duration[9] - timer_for_tapskills.skill_cd_bonus_time(9)).ToString ("0") + " seconds.";
		case 6:
			// Level 1 gives a reward multiplier of 2.00, and each level adds 0.1.
			return "\n\nMonster reward x" + ((STATIC_ATTR.cash_magnet_level > 0 ? STATIC_ATTR.cash_magnet_level : 1) * 0.1f + 1.9f).ToString("0.00")
				+ " on " + (timer_for_tapskills.Timers_duration [5]+ timer_for_tapskills.skill_duration_bonus_time(5)).ToString("0") 
				+ " seconds.\nCooldown: " + (timer_for_tapskills.Timers_cd_duration[5] - timer_for_tapskills.skill_cd_bonus_time(5)).ToString ("0") + " seconds.";
		case 7:						
			// Out of 10000, hits1 and hits2 are cumulative thresholds. At level 1, hits1 = 3e6/500
			// + 500 = 6500 and hits2 = 6.6e6/1100 + 3000 = 9000, so x2 is 65%, x3 is 25% and x4 is
			// 10%.
			float hits1 = 3e6f / (STATIC_ATTR.fury_level - 1 + 500) + 500;
			float hits2 = 6.6e6f / (STATIC_ATTR.fury_level - 1 + 1100) + 3000;
			float chance2 = hits1 / 10000 * 100;
			float chance3 = hits2 / 10000 * 100 - chance2;
			float chance4 = 100 - chance3 - chance2;
			// The Fury and Banner cooldowns are counted in taps and printed without formatting.
			return "\n\n Chances to deal multiple tap damage: \nx4: " + chance4.ToString("0.00") + "%\nx3: " + chance3.ToString("0.00") 
				+ "%\nx2: " + chance2.ToString("0.00") + "%\nCooldown: " + timer_for_tapskills.Timers_cd_duration[7] + " taps.";
		case 8:
			// Level 1 gives −12000/501 + 25 ≈ 1.05, and the value rises toward 25 as the level
			// grows.
			return "\n\nMercs attack speed x" + (-12000f / ((STATIC_ATTR.banner_of_light_level > 0 ? STATIC_ATTR.banner_of_light_level : 1) + 500) + 25f).ToString ("0.00")
				+ " on " + (timer_for_tapskills.Timers_duration [8] + timer_for_tapskills.skill_duration_bonus_time(8)).ToString("0") 
				+ " seconds.\nCooldown: " + timer_for_tapskills.Timers_cd_duration [8] + " taps.";
		case 9:
			// A level of 0 shows the default of 10000 taps.
			return "\n\nInstantly recharges and uses chosen skill.\nCooldown: " 
					+ (STATIC_ATTR.timetravel_level > 0 ? tap_skills_plate.taps_for_timetravel_cd_on_level(STATIC_ATTR.timetravel_level) : 10000f) 
					+ " taps.";
		case 10:
			return "\nYou will get Sunstones:\n" + STATIC_ATTR.double_to_string(STATIC_ATTR.you_will_get_sunstones()) + "\nGo deeper through levels and gain more sunstones next time.";
		}//end of switch

		return String.Empty;
	}//end of current bonus
}//End of class
