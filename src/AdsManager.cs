using UnityEngine;
using Heyzap;

/// <summary>
/// Fetches the ads and pays out the rewarded video.
/// </summary>
public class AdsManager : MonoBehaviour {

	/// <summary>
	/// Games since the last ad.
	/// </summary>
	public static int skaitliukas;
	/// <summary>
	/// Gems a prize-machine spin costs.
	/// </summary>
	public static int unlockCost = 100;
	/// <summary>
	/// Gems a rewarded video gives.
	/// </summary>
	public static int reward = 25;

	void Start () {
		HZInterstitialAd.Fetch();
		HZIncentivizedAd.Fetch();
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if (adState == "incentivized_result_complete") {
				PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + reward);
				PlayerPrefs.Save();
				GameObject gemsUpdate = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().gemsUpdate;
				gemsUpdate.SetActive(true);
				gemsUpdate.GetComponent<GemsUpdate>().updateGems();
				gemsUpdate.transform.GetComponentInParent<Animator>().Play("gems_menu_addcoins", -1, 0f);
			}
			// FreeGemsEnd hid the end menu and the gem counter before the video; they come back whenever
			// the video closes.
			if (adState == "hide") {
				GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().gemsUpdate.SetActive(true);
				GetComponent<EndMenuAgain>().endMenuAgain();
				HZIncentivizedAd.Fetch();
			}
		};
		HZIncentivizedAd.SetDisplayListener(listener);
	}
}
