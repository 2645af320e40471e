/*
 * When status is 0, endMenu closes this object and reopens the end menu, clearing its "restart"
 * trigger; otherwise it shows the character selection menu and replays its appear animation.
 */
using UnityEngine;

public class PrizeMachineToMenu : MonoBehaviour {
    public static int status = 1;
    public GameObject charS;
    public Animator selectChar;

    public void endMenu(){
        if (status == 0)
        {
            gameObject.SetActive(false);
            GameObject em = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().EndMenu;
            em.SetActive(true);
            em.GetComponent<Animator>().ResetTrigger("restart");
        }
        else
        {
            charS.SetActive(true);
            selectChar.gameObject.SetActive(true);
            selectChar.Play("characters_menu_appear",-1,0);
        }
    }
}
