public static class ActiveSkillPrices {

	/// <summary>
	/// Filled only by fill_skillbaseprices; until that runs, every base price reads 0.
	/// </summary>
	public static double[] skills_baseprices = new double[10];

	public static void fill_skillbaseprices() {
		// index: smash, vorpal sword, call to arms, rain of blades, wrath of sky, rain of gold, cash magnet, fury, banner of light, time travel
		skills_baseprices[0] = 5e5;
		skills_baseprices[1] = 5e7;
		skills_baseprices[2] = 5e6;
		skills_baseprices[3] = 5e2;
		skills_baseprices[4] = 5e4;
		skills_baseprices[5] = 5e3;
		skills_baseprices[6] = 5e8;
		skills_baseprices[7] = 5e9;
		skills_baseprices[8] = 5e10;
		skills_baseprices[9] = 5e11;
	}
}
