/*
 * Holds only a static scaleTime, which starts at 1.
 */
using UnityEngine;

public class RockMovement : MonoBehaviour {

	public static float scaleTime = 1f;
}
