/*
 * After the score reaches 1, rolls once every calculationTime seconds to show the elevator, and on
 * success disables itself and restarts ElevatorMovement. restart() zeroes the timer.
 */
using UnityEngine;

public class ElevatorController : MonoBehaviour {

	public GameObject elevator;
	public float calculationTime;
	float timer;
	public int appearPossibility;

	// Use this for initialization
	void Start () {
	
	}
	public void restart(){
		timer = 0f;
	}
	// Update is called once per frame
	void Update () {
		if (Refs.score >= 1) {
		timer+=Time.deltaTime;
		if (timer > calculationTime){
			timer = 0f;
				// Roll 0..99 plus appearPossibility must reach 100: with 30, rolls 70..99 succeed,
				// a 30% chance.
				if (Random.Range (0, 100) + appearPossibility >= 100) {
					this.GetComponent<ElevatorController>().enabled = false;
					elevator.SetActive (true);
					elevator.GetComponent<ElevatorMovement> ().enabled = true;
					elevator.GetComponent<ElevatorMovement> ().Restart ();
				}
		}
	}
	}
}
