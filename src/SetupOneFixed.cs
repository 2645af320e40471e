/*
 * Holds only a static scaleTime, which starts at 2.
 */
using UnityEngine;

public class SetupOneFixed : MonoBehaviour {

	public static float scaleTime = 2f;
}
