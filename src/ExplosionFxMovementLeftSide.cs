/*
 * Moves one rock fragment along a rough arc. It rises while slowing, then falls while speeding up,
 * drifting sideways toward positive x and spinning the whole time. It destroys itself once it is 6
 * units below the camera. The static scaleTime scales the movement of every instance at once.
 */
using UnityEngine;
using System;

public class ExplosionFxMovementLeftSide : MonoBehaviour {

    public float minRotationSpeed, maxRotationSpeed, minXSpeed, maxXSpeed, minYSpeed, maxYSpeed, daugiklisDown, daliklisUp;
    private float xSpeed, ySpeed, startYSpeed, pakilimas, rotationSpeed;
    private bool goUp = true;
    public static float scaleTime = 1f;

    // Use this for initialization
    void Start () {
        rotationSpeed = UnityEngine.Random.Range(minRotationSpeed, maxRotationSpeed);
        startYSpeed = ySpeed = UnityEngine.Random.Range(minYSpeed, maxYSpeed);

        xSpeed = UnityEngine.Random.Range(minXSpeed, maxXSpeed);
    }
	
	// Update is called once per frame
	void Update () {
        // ySpeed is divided by daliklisUp each frame, not each second. With a start of 4 and a
        // divisor of 2, it goes 4, 2, 1, 0.5, 0.25, 0.125 and then the fall begins. Once goUp is
        // false, the rise never resumes.
        if(ySpeed > 0.2f && goUp){
            transform.position += new Vector3(xSpeed, ySpeed, 0f) * Time.deltaTime * scaleTime;
            ySpeed = ySpeed/daliklisUp;
        }else{
            goUp = false;
            transform.position += new Vector3(xSpeed, -ySpeed, 0f) * Time.deltaTime * scaleTime;
            // The fall speed grows by daugiklisDown each frame but never exceeds the speed picked
            // at start.
            ySpeed = Mathf.Min(startYSpeed, ySpeed * daugiklisDown);
        }

        // Spin uses plain deltaTime, so scaleTime does not slow it.
        transform.Rotate(new Vector3 (0f,0f,rotationSpeed) * Time.deltaTime);

        if(transform.position.y < Camera.main.transform.position.y - 6f){
            GetComponent<ExplosionFxMovementLeftSide>().enabled = false;
			Destroy(gameObject);
		}
	}
}
