/*
 * Shows the stored gem count as text, refreshing when enabled and whenever updateGems is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemsUpdate : MonoBehaviour {
    public Text gems;
    public static bool showOldGems;

    void OnEnable(){
        updateGems();
    }

    public void updateGems(){
        gems.text = PlayerPrefs.GetInt("gems")+"";
    }
}
