/*
 * Drives the free-gems button in the more window through the Unity Ads "rewardedVideoZone". The
 * button is clickable and fully opaque only while an ad is ready. Pressing it shows the ad and
 * hides the gem display. The result callback credits the reward only for a finished video, then
 * refreshes the button and shows the gem display again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Prime31;

public class FreeGemsMore : MonoBehaviour {

    Button btn;

    void Awake(){
        btn = GetComponentInChildren<Button>();
    }

    void OnEnable () {
        // if available
        updateButton();
    }

    /// <summary>
    /// Ready gives alpha 255 and a clickable button; not ready dims it to half-transparent (128)
    /// and blocks clicks.
    /// </summary>
    void updateButton(){
        if(Advertisement.IsReady("rewardedVideoZone")){
            btn.interactable = true;
            btn.image.color = new Color32(255, 255, 255, 255);
        }else{
            btn.interactable = false;
            btn.image.color = new Color32(255, 255, 255, 128);
        }
    }

    public void freeGems(){
        if(Advertisement.IsReady("rewardedVideoZone")){
            FlurryAnalytics.logEvent("Free gems (more window)");

            // Disabled while the ad runs so a second press can't start another one; the callback's
            // updateButton sets it again.
            btn.interactable = false;
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);

            // This local is captured by the callback below, which shows it again once the ad ends.
            GameObject gemsUpdate = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().gemsUpdate;
            gemsUpdate.SetActive(false);
            


            Advertisement.Show("rewardedVideoZone", new ShowOptions()
            {
                resultCallback = result =>
                {
                    // Gems are added only on a fully watched video; skipped or failed results give
                    // nothing, but bring the counter and the button back.
                    if(result.ToString() == "Finished"){
                        PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + AdsManager.reward);
                        // Writes the new total to storage at once so the reward survives the app
                        // closing.
                        PlayerPrefs.Save();
                        updateButton();
                        gemsUpdate.SetActive(true);
                        // Refreshes the shown count before the add-coins animation plays.
                        gemsUpdate.GetComponent<GemsUpdate>().updateGems();
                        gemsUpdate.transform.GetComponentInParent<Animator>().Play("gems_menu_addcoins", -1, 0f);
                    }else{
                        updateButton();
                        gemsUpdate.SetActive(true);
                    }
                }
            });
        }
	}
}
