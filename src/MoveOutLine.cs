/*
 * Rightward-only version of the slide-out hand-off. Start disables SetupOneFixed on the same
 * object, then Update moves the object right at speed units per second until x reaches 9. From
 * then on, while the main camera's CameraTeleport is disabled, it resets the camera position,
 * enables CameraTeleport, sets the OffsetChange speed and restarts the P1 player according to
 * CameraTeleport.playNext.
 */
using UnityEngine;


public class MoveOutLine : MonoBehaviour {

    public float speed;


    void Start() {
        // This object must carry a SetupOneFixed component, or this line throws.
        GetComponent<SetupOneFixed>().enabled = false;
    } 
	
	// Update is called once per frame
	void Update () {
        if (transform.position.x < 9.0f) {
            transform.position += new Vector3(speed * Time.deltaTime, 0.0f, 0.0f);
        }
        else {
            if (Camera.main.transform.GetComponent<CameraTeleport>().enabled == false) {
                Camera.main.transform.position = new Vector3(0.0f, -10.0f, -10.0f);
                Camera.main.transform.GetComponent<CameraTeleport>().enabled = true;
                Camera.main.transform.GetChild(1).GetComponent<OffsetChange>().speed = 10.0f;

                GameObject curPlayer = GameObject.FindGameObjectWithTag("P1");

                // Menu and restart targets use RestartEnd, while gift, prize machine and character
                // targets use RestartGift. Any other value skips the restart but keeps the camera
                // changes.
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
