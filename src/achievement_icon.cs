/*
 * Only holds a shared static achievement index, starting at zero.
 */
using UnityEngine;

public class achievement_icon : MonoBehaviour {

	public static int AchievementReadyToClaimIndex = 0;
}
