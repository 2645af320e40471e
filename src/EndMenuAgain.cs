/*
 * Shows the end menu and replays its appear animation from the start.
 */
using UnityEngine;

public class EndMenuAgain : MonoBehaviour {

	public void endMenuAgain(){
		GameObject endMenu = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().EndMenu;
		endMenu.SetActive(true);
		endMenu.GetComponent<Animator>().Play("end_menu_appear",-1,0f);
	}
}
