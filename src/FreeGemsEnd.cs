/*
 * Runs the free-gems row on the end menu. Enabling the row re-enables its button. Pressing it does
 * nothing unless a rewarded ad is ready. If one is ready, it resets the ad counter, disables every
 * end-menu button, logs the press, plays the click sound, hides the gem display and the end menu,
 * and shows the ad.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using System.Collections.Generic;
using Prime31;

public class FreeGemsEnd : MonoBehaviour {

    Button btn;

    void Awake(){
        btn = GetComponentInChildren<Button>();
    }

    void OnEnable () {
        
        btn.interactable = true;
	}

    public void freeGems(){
        if(HZIncentivizedAd.IsAvailable()){
            // Resetting the counter keeps EndMenuSetup from offering free gems again until the
            // counter reaches 5.
            AdsManager.skaitliukas = 0;
            
            foreach (var btn in GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().EndMenu.GetComponentsInChildren<Button>()) {
                btn.interactable = false;
            }

            var parameters = new Dictionary<string, string>();
            parameters.Add("Button", "Free gems (end)");
            FlurryAnalytics.logEvent("Button pressed", parameters);

            btn.interactable = false;
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);

            GameObject gemsUpdate = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().gemsUpdate;
            gemsUpdate.SetActive(false);
            
            GameObject EndMenu = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().EndMenu;
            EndMenu.SetActive(false);

            HZIncentivizedAd.Show();
        }
	}
}
