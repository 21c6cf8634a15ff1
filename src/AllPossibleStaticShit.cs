/*
 * Holds the growth formulas for tap damage, tap damage price and level reward, each a power curve
 * of the level, rounded up, or to nearest for damage.
 */
using System;

public static class AllPossibleStaticShit {

	/// <summary>
	/// Math.Round uses banker's rounding at halves. Level 1 gives 1; level 10 gives 10 * 1.05^9 ≈
	/// 15.51, which rounds to 16.
	/// </summary>
	public static double get_tapdamage_value(int level) {
		return Math.Round(level * Math.Pow(1.05, level - 1));
	}

	/// <summary>
	/// Level 0 costs 5; level 1 costs 5.4, rounded up to 6.
	/// </summary>
	public static double get_tapdamageprice_value(int level) {
		return Math.Ceiling(5 * Math.Pow(1.08, level));
	}

	/// <summary>
	/// Level 1 pays 10; level 2 pays 11.2, rounded up to 12.
	/// </summary>
	public static double new_get_rewardonlevel_value(int level) {
		return Math.Ceiling(10 * Math.Pow(1.12, level - 1));
	}
}
