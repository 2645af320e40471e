/*
 * Grows the object uniformly while up is set until x reaches 0.7, and shrinks it while down is set
 * until x reaches 0.3; each flag clears itself and clamps the scale. With scaleSpeed 1, going from
 * 0.3 to 0.7 takes 0.4 s.
 */
using UnityEngine;

public class CharacterScale : MonoBehaviour {

	public float scaleSpeed;
	public bool up;
	public bool down;

	void Update () {
		if (up) {
			transform.localScale += new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
			if (transform.localScale.x >= 0.7f) {
				up = false;
				transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			}
		}
		if (down) {
			transform.localScale -= new Vector3 (scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
			if (transform.localScale.x <= 0.3f) {
				down = false;
				transform.localScale = new Vector3(0.3f,0.3f,0.3f);
			}
		}
	}
}
