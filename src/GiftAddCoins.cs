/*
 * Refreshes the gem count shown in the gems menu and replays its add-coins animation; the stored
 * count itself is not changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftAddCoins : MonoBehaviour {

	public void AddCoins(){
        GameObject gemsMenu = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().GemsMenu;
        gemsMenu.transform.GetChild(0).GetComponent<GemsUpdate>().updateGems();
        gemsMenu.GetComponent<Animator>().Play("gems_menu_addcoins", -1, 0f);
    }
}
