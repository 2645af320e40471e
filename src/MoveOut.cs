/*
 * Slides an object sideways off screen and, when it passes the edge, hands control back to the
 * camera and restarts the player. Each frame it moves by speed times frame time until x passes -9
 * when moving left or 9 when moving right. After that, if CameraTeleport on the main camera is
 * disabled, it puts the camera at (0, -10, -10), enables CameraTeleport and sets speed 10 on
 * OffsetChange of the camera's second child. It then calls a restart on the P1-tagged player,
 * chosen by CameraTeleport.playNext.
 */
using UnityEngine;

public class MoveOut : MonoBehaviour {

    public bool left;

    /// <summary>
    /// Units per second. With speed 5 and 0.02 s frames the object moves 0.1 per frame, so from x =
    /// 0 it reaches -9 after about 90 frames.
    /// </summary>
    public float speed;

	void Update () {
        if (left) {
            if (transform.position.x > -9.0f) {
                transform.position -= new Vector3(speed * Time.deltaTime, 0.0f, 0.0f);
            }
            else {
                // Enabling CameraTeleport below makes this test false on later frames, so the
                // hand-off runs once while it stays enabled. Update keeps running with the object
                // parked past the edge.
                if (Camera.main.transform.GetComponent<CameraTeleport>().enabled == false) {
                    Camera.main.transform.position = new Vector3(0.0f, -10.0f, -10.0f);
                    Camera.main.transform.GetComponent<CameraTeleport>().enabled = true;
                    Camera.main.transform.GetChild(1).GetComponent<OffsetChange>().speed = 10.0f;

                    GameObject curPlayer = GameObject.FindGameObjectWithTag("P1");

                    // main_menu, main_menuFast and restart call RestartEnd, while gift,
                    // prize_machine, chars and charsFast call RestartGift. Any other value still
                    // moves the camera but restarts nothing, and a P1-tagged object must exist.
                    if (CameraTeleport.playNext == "main_menu" || CameraTeleport.playNext == "main_menuFast") {
                        curPlayer.GetComponent<PlayerControl>().RestartEnd();
                    }

                    else if (CameraTeleport.playNext == "gift") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }

                    else if (CameraTeleport.playNext == "prize_machine") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }

                    else if (CameraTeleport.playNext == "restart") {
                        curPlayer.GetComponent<PlayerControl>().RestartEnd();
                    }

                    else if (CameraTeleport.playNext == "charsFast") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }

                    else if (CameraTeleport.playNext == "chars") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }
                }
            }
        }

        // Mirrors the left branch but moves toward +9. Since left and !left exclude each other,
        // exactly one branch runs per frame.
        if (!left) {
            if (transform.position.x < 9.0f) {
                transform.position += new Vector3(speed * Time.deltaTime, 0.0f, 0.0f);
            }
            else {
                if (Camera.main.transform.GetComponent<CameraTeleport>().enabled == false) {
                    Camera.main.transform.position = new Vector3(0.0f, -10.0f, -10.0f);
                    Camera.main.transform.GetComponent<CameraTeleport>().enabled = true;
                    Camera.main.transform.GetChild(1).GetComponent<OffsetChange>().speed = 10.0f;

                    GameObject curPlayer = GameObject.FindGameObjectWithTag("P1");

                    if (CameraTeleport.playNext == "main_menu" || CameraTeleport.playNext == "main_menuFast") {
                        curPlayer.GetComponent<PlayerControl>().RestartEnd();
                    }

                    else if (CameraTeleport.playNext == "gift") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }

                    else if (CameraTeleport.playNext == "prize_machine") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }

                    else if (CameraTeleport.playNext == "restart") {
                        curPlayer.GetComponent<PlayerControl>().RestartEnd();
                    }

                    else if (CameraTeleport.playNext == "charsFast") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }

                    else if (CameraTeleport.playNext == "chars") {
                        curPlayer.GetComponent<PlayerControl>().RestartGift();
                    }
                }
            }
        }
    }
}
