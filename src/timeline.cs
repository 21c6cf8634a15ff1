/*
 * Only holds a shared static x coordinate, end_coord_x.
 */
using UnityEngine;

public class timeline : MonoBehaviour {

	public static float end_coord_x;
}
