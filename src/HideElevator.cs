/*
 * Hides this object's parent, then enables and restarts the linked elevator controller.
 */
using UnityEngine;

public class HideElevator : MonoBehaviour {

    public ElevatorController elevatorController;
	
    public void hide () {
		transform.parent.gameObject.SetActive(false);
        elevatorController.enabled = true;
        elevatorController.restart();
	}
}
