/*
 * Static tables give each of the 17 mercenaries eight skill slots, each slot with a kind code (0
 * to 6, named in the comments below) and a base value. fill_mercs_skillvalues expands these into
 * values for incarnations 0 to 4. getSkillDescription reads those values for the mercenary's
 * current incarnation. It therefore needs fill_mercs_skillvalues to have run first, or every value
 * reads as 0.
 */
using UnityEngine;

public static class MercsSkillsBase {
	//damage per tap kill
	//damage per tap all
	//boss damage
	//Critical chance
	//Critical Multiplier
	//gold per kill
	//gold per boss
	public static int[,] mercs_kindofskill = { {0,0,1,0,0,5,1,0},
											   {0,0,4,0,2,1,5,0},
											   {0,0,1,3,1,4,3,0},
											   {0,1,2,0,5,0,4,1},
											   {0,3,6,4,1,5,1,0},
											   {0,6,5,6,0,5,3,0},
											   {0,2,1,0,4,1,0,1},
											   {0,5,5,3,2,0,4,0},
											   {1,0,6,3,4,1,6,1},
											   {0,6,0,5,0,1,4,1},
											   {0,1,2,3,0,1,3,0},
											   {0,4,3,1,5,0,2,1},
											   {0,3,2,4,3,0,1,5},
											   {0,2,3,2,4,3,1,4},
											   {0,1,5,6,0,4,5,1},
											   {0,0,2,4,1,2,1,1},
											   {0,0,3,1,2,1,1,1} };

	/// <summary>
	/// Same 17 by 8 shape as the kind table. The kind code in the matching cell decides how
	/// fill_mercs_skillvalues scales this base.
	/// </summary>
	public static int[,] mercs_skillbasevalues = { {   50, 100,  10, 200, 500,  50,   25,10000},
												   {  100, 150,   5,1000,   5,  20,   15,10000},
												   {  150, 200,  10,   1,  15,   5,    1, 9000},
												   {  200,  10,   5, 500,  10,1000,   10,   20},
												   {  200,   1,   3,  10,  15,  20,   25, 9000},
												   {  300,   3,  10,   5,1000,  15,    1, 8000},
												   {  250,   5,  10,1000,  10,  20, 2000,   40},
												   {  400,  10,  10,   1,   5,1500,   15, 8000},
												   {   30, 700,   5,   1,  10,  10,   10,   30},
												   {  300,  10,1000,  15,5000,  10,   20,   20},
												   {  350,  15,   5,   1,7000,  15,    1, 9000},
												   {  300,  10,   1,  10,  15,2000,    7,   10},
												   {  500,   1,   5,  15,   1,4000,   15,   30},
												   {  600,   5,   1,   5,  20,   2,   20,   30},
												   {  700,  15,  10,  10,5000,  30,   30,   20},
												   { 1000,1500,   7,  20,  15,  10,   30,   30},
												   { 1000,2000,   2,  10,   7,  20,   30,   40} };
	
	/// <summary>
	/// Eight entries, one per skill column of the tables above.
	/// </summary>
	public static int[] levelneededforskills = { 10, 25, 50, 75, 100, 125, 150, 200 };
	//for each kind of skill (8) need 5 values
	public static int[,,] mercs_skillvalues = new int[17,5,8];

	public static void fill_mercs_skillvalues(){
		// The loop bounds 17, 5 and 8 are fixed and must match the table sizes above.
		for (int x=0; x<17; x++){
			for (int y=0; y<5; y++){
				for (int i=0; i<8; i++){
					// Every kind except crit chance grows linearly. For example, row 0 slot 0
					// (kind 0, base 50) gives 50, 100, 150, 200 and 250 for incarnations 0 to 4.
					if (mercs_kindofskill[x,i] != 3){
						mercs_skillvalues[x,y,i] = mercs_skillbasevalues[x,i] * (y+1);
					} else {
						if (y == 0){
							mercs_skillvalues[x,y,i]= mercs_skillbasevalues[x,i];
						} else {
							// Crit chance is scaled by 0.625 and rounded. A base of 1 gives 1 at
							// incarnation 0, then 2×0.625=1.25 rounds to 1, 3×0.625=1.875 rounds
							// to 2, and 5×0.625=3.125 rounds to 3.
							mercs_skillvalues[x,y,i]= Mathf.RoundToInt(mercs_skillbasevalues[x,i]*(y+1)*0.625f);
						}
					}
					
				}
			}
		}
	}

	/// <summary>
	/// The mercenary's incarnation is used as the middle index, so it must stay within 0 to 4. A
	/// kind code outside 0 to 6 returns an empty string.
	/// </summary>
	public static string getSkillDescription(int soldier_number, int skill_number){
		string descr_returning = string.Empty;
		switch (mercs_kindofskill[soldier_number, skill_number]) {
		case 0: //damage per tap kill
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% DPS";
			break;
		case 1: //damage per tap all
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% DPS of All Mercs";
			break;
		case 2: //boss damage
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Damage on Bosses";
			break;
		case 3: //Critical chance
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Crit Chance";
			break;
		case 4: //Critical Multiplier
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Critical Damage";
			break;
		case 5: //gold per kill
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Gold from Monsters";
			break;
		case 6: //gold per boss
			descr_returning = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Gold from Bosses and Chests";
			break;
		}
		return descr_returning;
	}
}
