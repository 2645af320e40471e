/*
 * Slides an object in from a randomly chosen side to an inset screen edge, holds it there for
 * waitingTime seconds, then slides it back out to x = ±5, deactivates it and re-enables
 * elevatorController. Restart must run before Update so the edges and side are set. If gameOver is
 * set, Update instead retreats at double speed and deactivates without re-enabling the controller.
 */
using UnityEngine;

public class ElevatorMovement : MonoBehaviour {
    
    public ElevatorController elevatorController;
    public bool gameOver;
    public float   waitingTime;
    public float   speed;

    /// <summary>
    /// True while entering or holding at the edge, false while leaving.
    /// </summary>
    private bool forward = true;
    /// <summary>
    /// Seconds spent held at the edge.
    /// </summary>
    private float timer;
    /// <summary>
    /// Negative means the object enters from the left and returns to x = -5; otherwise it uses the
    /// right side and x = 5.
    /// </summary>
    private float sign;
    private float leftScreenX;
    private float rightScreenX;

    public void Restart() {
        // World x of the left screen edge, inset by one unit.
        leftScreenX = Camera.main.ScreenToWorldPoint (new Vector2 (0, 0)).x + 1;
        rightScreenX = Camera.main.ScreenToWorldPoint (new Vector2 (Mathf.Min(Screen.width, Screen.height), 0)).x - 1;
        // Mathf.Sign returns 1 for 0, so a zero draw counts as the right side.
        sign = Mathf.Sign (Random.Range (-1.0f, 1.0f));
        // Starts at the return point of its side (x -5 or 5), at a random height from 5 to 9.
        transform.localPosition = new Vector3 (sign * 5, Random.Range(5.0f, 9.0f), 10);
        forward = true;
        timer = 0;
        ElevatorCatch.valid = 1;
        gameOver = false;
    }
    
    void Update () {
        if (!gameOver) {
            if (sign < 0) {
                if (forward) {
                    if (transform.localPosition.x < leftScreenX) {
                        transform.localPosition += new Vector3 (speed * Time.deltaTime, 0, 0);
                    }
                    else {
                        timer += Time.deltaTime;
                        // Snapping to the edge removes any overshoot left by a large frame step.
                        transform.localPosition = new Vector3 (leftScreenX, transform.localPosition.y, transform.localPosition.z);
                        if (timer > waitingTime) {
                            timer = 0;
                            forward = false;
                        }
                    }
                }
                else {
                    if (transform.localPosition.x > -5) {
                        transform.localPosition -= new Vector3 (speed * Time.deltaTime, 0, 0);
                    }
                    else {
                        // Hands control back before deactivating; forward is reset so the next
                        // activation enters again.
                        elevatorController.enabled = true;
                        gameObject.SetActive (false);
                        forward = true;
                    }
                }
            }
            else {
                if (forward) {
                    if (transform.localPosition.x > rightScreenX) {
                        transform.localPosition -= new Vector3 (speed * Time.deltaTime, 0, 0);
                    }
                    else {
                        timer += Time.deltaTime;
                        transform.localPosition = new Vector3 (rightScreenX, transform.localPosition.y, transform.localPosition.z);
                        if (timer > waitingTime) {
                            timer = 0;
                            forward = false;
                        }
                    }
                }
                else {
                    if (transform.localPosition.x < 5) {
                        transform.localPosition += new Vector3 (speed * Time.deltaTime, 0, 0);
                    }
                    else {
                        elevatorController.enabled = true;
                        gameObject.SetActive (false);
                        forward = true;
                    }
                }
            }
        }
        else {
            if (sign < 0) {
                if (transform.localPosition.x > -5) {
                    // Retreat runs at twice the normal speed, and reaching x = -5 also clears
                    // gameOver.
                    transform.localPosition -= new Vector3 (2 * speed * Time.deltaTime, 0, 0);
                }
                else {
                    gameObject.SetActive (false);
                    forward = true;
                    gameOver = false;
                }
            }
            else {
                // The right-side retreat stops at x = 5.
                if (transform.localPosition.x < 5) {
                    transform.localPosition += new Vector3 (2 * speed * Time.deltaTime, 0, 0);
                }
                else {
                    gameObject.SetActive (false);
                    forward = true;
                    gameOver = false;
                }
            }
        }
    }
}
