/*
 * Drives UI plate refreshes from static events and keeps the game saved. Start subscribes each
 * plate's refresh method to one of five static events, fires four of them once, then loads the
 * save. Skill plates are not assigned directly but collected from a fixed child path under each
 * parent. Each frame, Update compares cached money and gems with STATIC_ATTR and, on any change,
 * refreshes money-dependent, merc and skill plates and saves. Other scripts can raise events
 * through the static wrappers, or request one save by setting saveflag to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class plates_event_agregator : MonoBehaviour {

	public MercPlate[] pplzplates;
	public pplz_plate[] older_pplzplates;
	public tap_skills_plate[] tapskillsplates;
	public Transform[] mercsskillplates_parents;
	public content_finger_showhide finger;
	public content_sword_showhide sword;
	/// <summary>
	/// Fixed at 136 slots, filled eight at a time by Start.
	/// </summary>
	private MercSkillPlate[] mercsskillplates = new MercSkillPlate[136];
	private double money = 363636363636363.600;
	private long gems = 36363636;

	public delegate void Pplzplates_delegate();
	public static event Pplzplates_delegate OnMoneyChange;
	public static event Pplzplates_delegate CheckSoldiers;
	public static event Pplzplates_delegate DamageOFF;
	public static event Pplzplates_delegate UpdateMercsPlates;
	public static event Pplzplates_delegate UpdateMercsSkillPlates;

	public static int saveflag = 0;

	void Start () {
		money = STATIC_ATTR.money;
		for(int i=0;i<pplzplates.Length;i++)
		{UpdateMercsPlates += (pplzplates[i].UpdateMercPlate);}

		for(int i=0;i<tapskillsplates.Length;i++)
		{OnMoneyChange += (tapskillsplates[i].check_tapskillsplate_state);}

		for(int i=0;i<older_pplzplates.Length;i++)
		{CheckSoldiers += (older_pplzplates[i].check_pplz_plate_states); DamageOFF += (older_pplzplates[i].damageOff);}

		// The index runs on across all parents, so plates sit consecutively; the third parent's
		// eight children land in slots 16 to 23.
		int skillplate_index = 0;
		for(int i=0;i<mercsskillplates_parents.Length;i++)
		{
			// Skill plates are found through child 3, then 0, then 0 of each parent, so the
			// hierarchy must keep this path.
			Transform t = mercsskillplates_parents[i].GetChild(3).GetChild(0).GetChild(0);

			for(int j=0;j<8;j++)
			{
				mercsskillplates[skillplate_index] = t.GetChild(j).GetComponent<MercSkillPlate>();
				skillplate_index++;
			}
		}

		for(int i=0;i<mercsskillplates.Length;i++)
		{UpdateMercsSkillPlates += (mercsskillplates[i].UpdateNow);}

		//  만약에 돈에 따라 바뀌는 이벤트를 쓰고 싶으면 여기에 셋업해주면됨
		OnMoneyChange += (finger.content_finger_state);
		OnMoneyChange += (sword.content_sword_state);

		// Fired once so every subscribed plate shows its initial state before any value changes.
		OnMoneyChange();
		UpdateMercsPlates();
		UpdateMercsSkillPlates();
		CheckSoldiers();

		// If loading changes STATIC_ATTR.money or gems, the next Update sees the difference from
		// the cached value and refreshes and saves.
		SaveLoad.LoadGame();
	}
	
	void Update () {
	
		// Any exact difference from the cached value counts as a change, so even tiny double
		// changes refresh and save.
		if(money != STATIC_ATTR.money){
			money = STATIC_ATTR.money;
			OnMoneyChange();
			UpdateMercsPlates();
			UpdateMercsSkillPlates();
			SaveLoad.SaveGame();
		}

		if(gems != STATIC_ATTR.gems){
			gems = STATIC_ATTR.gems;
			OnMoneyChange();
			UpdateMercsPlates();
			UpdateMercsSkillPlates();
			SaveLoad.SaveGame();
		}

		// One-shot request: the flag is cleared before saving, so one set gives one save.
		if(saveflag == 1)
		{
			saveflag = 0;
			SaveLoad.SaveGame();
		}
	}

	/// <summary>
	/// Static wrappers let scripts without a reference raise the events; the instance methods below
	/// do the same for callers holding one.
	/// </summary>
	public static void ChangeNow()
	{OnMoneyChange();}
	public void ChangeNowSOOKA()
	{OnMoneyChange();}
	
	public static void CheckSoldierNow()
	{CheckSoldiers();}
	
	public static void PplzDamageOffNow()
	{DamageOFF();}

	public static void UpdateMercsSkillPlatesNow()
	{UpdateMercsSkillPlates();}

	public void UpdateMercsPlateNow()
	{UpdateMercsPlates();}

	public void ISaidCheckSoldierNow()
	{CheckSoldierNow();}
}
