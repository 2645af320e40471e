/*
 * Spins the first child at a random speed and direction, picks at random which side the parent's
 * MoveOut uses, and destroys the parent once it is well below the camera.
 */
using UnityEngine;

public class CircleOnBigStart : MonoBehaviour {

	public float scaleMin;
	public float scaleMax;
	public float speedMin;
	public float speedMax;
	public float randSpeed;
	public bool gemValid1;
	Vector2 gemPos;
	float height;
	Transform child;


	// Use this for initialization
	void Start () {
		// Integer Random.Range(-1, 1) returns -1 or 0, and Mathf.Sign(0) is 1, so the direction is
		// -1 or +1 with equal chance; the magnitude is capped by PlayerControl.maxCircleSpeed.
		randSpeed = Mathf.Sign(Random.Range (-1, 1))*Mathf.Min(PlayerControl.maxCircleSpeed,Random.Range (speedMin, speedMax));
		child = transform.GetChild (0);
		if (Random.Range (0, 2) > 0) {
			transform.parent.transform.GetComponent<MoveOut>().left = false;
		} else{
			transform.parent.transform.GetComponent<MoveOut>().left = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		child.RotateAround(child.position,transform.forward, randSpeed*Time.deltaTime*Refs.speedScale);
		// The object is removed once its y plus 7.42 is more than 5 below the camera.
		// SpawnAdditional is called first, then RemoveAt(0) drops the list's oldest entry rather
		// than searching for this object.
		if (this.transform.position.y+7.42f < Camera.main.transform.position.y-5f){
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().SpawnAdditional();
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.RemoveAt(0);
			Destroy (transform.parent.gameObject);
		}
	}
}
