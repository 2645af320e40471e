/*
 * Pulls the object's local position toward (0, 4.98), one axis at a time, at speed units per
 * second. It snaps each axis once within atstumas. When both axes are in place, it disables itself
 * and spawns a background at the camera. It then starts the child animator, clears every circle,
 * line, gem, rock and related object, adds 5 to the score, and tells SpawnCircles the elevator is
 * done.
 */
using UnityEngine;

public class ElevatorCatch : MonoBehaviour {
	public static int valid = 1;
	public GameObject elevator_background;
	bool ix;
	bool iy;
	public float speed = 10f;
	/// <summary>
	/// Snap tolerance for each axis.
	/// </summary>
	public float atstumas = 0.15f;
	
	void Start(){
	}
	// Update is called once per frame
	void Update () {
		// With speed 10 and a 0.02 s frame, x = -1 moves to -0.8; once |x| is below 0.15 it is set
		// to 0.
		if (Mathf.Abs(transform.localPosition.x) < atstumas) {
			ix = true;
			transform.localPosition = new Vector3(0f,transform.localPosition.y,10f);
		} else {
			ix = false;
			if (transform.localPosition.x < 0f) {
				transform.localPosition += new Vector3(speed*Time.deltaTime,0,0);
			} else {
				transform.localPosition -= new Vector3(speed*Time.deltaTime,0,0);
			}
		}
		// The same catch rule as x, with 4.98 as the target instead of 0.
		if (Mathf.Abs(transform.localPosition.y-4.98f) < atstumas) {
			iy = true;
			transform.localPosition = new Vector3(transform.localPosition.x,4.98f,10f);
		} else {
			iy = false;
			if (transform.localPosition.y < 4.98f) {
				transform.localPosition += new Vector3(0,speed*Time.deltaTime,0);
			} else {
				transform.localPosition -= new Vector3(0,speed*Time.deltaTime,0);
			}
		}
		// Reached only after both axes snapped in the same frame; disabling the component keeps
		// this block from running again.
		if (ix && iy) {
			this.GetComponent<ElevatorCatch>().enabled = false;
			transform.localPosition = new Vector3(0,4.98f,10);
			Instantiate(elevator_background,new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,0),Quaternion.identity);
			this.GetComponentInChildren<Animator> ().SetTrigger ("start");
			clearAll ();
			Refs.score += 5;
			GameObject.FindGameObjectWithTag ("Refs").GetComponent<Refs> ().SpawnCircles.GetComponent<SpawnCircles> ().afterElevator ();
			SpawnExplosion.valid = 0;
		}
	}
	/// <summary>
	/// Destroys the objects in SpawnCircles.circles and every object with the listed tags, then
	/// empties the circles list, which now holds only destroyed objects.
	/// </summary>
	void clearAll(){
		foreach (GameObject circle in GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles){
			Destroy(circle);
		}
		foreach (GameObject oneLine in GameObject.FindGameObjectsWithTag("OneLine")){
			Destroy(oneLine);
		}
		foreach (GameObject multipleLine in GameObject.FindGameObjectsWithTag("MultipleLine")){
			Destroy(multipleLine);
		}
		foreach (GameObject gem in GameObject.FindGameObjectsWithTag("Gem")){
			Destroy(gem);
		}
		foreach (GameObject rock in GameObject.FindGameObjectsWithTag("Rock")){
			Destroy(rock);
		}
		foreach (GameObject big in GameObject.FindGameObjectsWithTag("Big")){
			Destroy(big);
		}
		foreach (GameObject vertical in GameObject.FindGameObjectsWithTag("Vertical")){
			Destroy(vertical);
		}
		foreach (GameObject windUp in GameObject.FindGameObjectsWithTag("WindUp")){
			Destroy(windUp);
		}
		GameObject.FindGameObjectWithTag ("Refs").GetComponent<Refs> ().SpawnCircles.GetComponent<SpawnCircles> ().circles.Clear ();
	}

}
