using UnityEngine;

public class ThrowRocks : MonoBehaviour {

	public static float scaleTime = 1f;
}
