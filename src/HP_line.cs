/*
 * Holds one static float, shared by every HP_line instance.
 */
using UnityEngine;

public class HP_line : MonoBehaviour {

	public static float start_coord_x;
}
