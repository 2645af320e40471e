/*
 * Holds only a static scaleTime, which starts at 2.
 */
using UnityEngine;

public class SetupMultiple : MonoBehaviour {

	public static float scaleTime = 2f;
}
