/*
 * Builds the end-of-run menu each time it is enabled. It turns its buttons back on, then picks
 * which rows to show: spin or the free-gems ad offer, the gift or a countdown to the next gift,
 * and share. It plays each chosen row's appear animation and stacks the rows vertically by how
 * many were chosen. The rows go into buttons in top-to-bottom order, and the placement step reads
 * that order. disappear plays the hide animation on all five rows, whether they were shown or not.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using Heyzap;

public class EndMenuSetup : MonoBehaviour {

    public GameObject freeGems, spin, gift, nextGift, share;
    public Text best_text, gemsText;
    /// <summary>
    /// setup resets this to zero each time the menu opens.
    /// </summary>
    public static int animNr;
    /// <summary>
    /// Rows chosen for the current showing, in display order; cleared and rebuilt by every setup
    /// call.
    /// </summary>
    public List<GameObject> buttons;
    private float startPosY;

    void Awake(){
        buttons = new List<GameObject>();
    }

    /// <summary>
    /// Lets the next-gift countdown appear once: setup clears it after showing the row, so later
    /// openings hide the row unless it is set again.
    /// </summary>
    public static bool showNextGift = false;

    /// <summary>
    /// Buttons are switched back on here because pressing the free-gems row disables every button
    /// under the end menu.
    /// </summary>
    void OnEnable(){
        foreach (var btn in GetComponentsInChildren<Button>()) {
            btn.interactable = true;
        }
        setup();
    }

    /// <summary>
    /// Writes the minutes left until the stored "laikas" time into nextGift's second child,
    /// followed by the localized word at index 8; the int cast truncates, so 90.7 minutes shows as
    /// "90".
    /// </summary>
    void calcTime(){

        // An unset "laikas" reads as now, so the first gift is there at once.
        var cd = DateTime.Parse(PlayerPrefs.GetString("laikas", DateTime.UtcNow.ToString()));
        TimeSpan result = cd - DateTime.UtcNow;
        // The whole wait in minutes; a time already passed gives zero or a negative number.
        string minutes = ((int)result.TotalMinutes).ToString();

        nextGift.transform.GetChild(1).GetComponent<Text>().text = minutes + " " + Localizations.manager.GetComponent<Localizations>().translations[Localizations.lang][8];
    }

    void setup(){
        best_text.text = Localizations.manager.GetComponent<Localizations>().translations[Localizations.lang][12] + " " + PlayerPrefs.GetInt("best");
        animNr = 0;
        buttons.Clear();

        // spin vs freegems
        if(PlayerPrefs.GetInt("gems") >= AdsManager.unlockCost){
            // Having at least the unlock cost in gems shows the spin row in place of the ad offer.
            freeGems.SetActive(false);
            spin.SetActive(true);
            spin.GetComponent<Animator>().Play("end_line_appear", -1, 0f);
            buttons.Add(spin);
        } else if(AdsManager.skaitliukas == 5){
            if(HZIncentivizedAd.IsAvailable()){
                // The "(XX)" placeholder in the localized text is replaced by the reward amount.
                gemsText.text = Localizations.manager.GetComponent<Localizations>().translations[Localizations.lang][3].Replace("(XX)",string.Empty + AdsManager.reward);
                spin.SetActive(false);
                freeGems.SetActive(true);
                freeGems.GetComponent<Animator>().Play("end_line_appear", -1, 0f);
                buttons.Add(freeGems);
            }else{
                // No ad is ready, so one is requested for a later opening and neither row is
                // shown.
                HZIncentivizedAd.Fetch();
                freeGems.SetActive(false);
                spin.SetActive(false);
            }
        }else{
            freeGems.SetActive(false);
            spin.SetActive(false);
        }

        // gift vs next
        if(DateTime.UtcNow.AddSeconds(60).CompareTo(DateTime.Parse(PlayerPrefs.GetString("laikas", DateTime.UtcNow.ToString()))) >= 0){
            // The gift row shows when the stored time is at most 60 seconds ahead of now. Example:
            // 45 seconds ahead shows the gift, while 2 minutes ahead falls to the countdown
            // branch.
            nextGift.SetActive(false);
            gift.SetActive(true);
            gift.GetComponent<Animator>().Play("end_line_appear", -1, 0f);
            buttons.Add(gift);
        }else{
            gift.SetActive(false);
            if(showNextGift){
                calcTime();
                nextGift.SetActive(true);
                nextGift.GetComponent<Animator>().Play("end_line_appear", -1, 0f);
                showNextGift = false;
                buttons.Add(nextGift);
            }else{
                nextGift.SetActive(false);
            }
        }

        // share
        if(Refs.score > 0){
            // Share is offered only after a score above zero.
            share.SetActive(true);
            share.GetComponent<Animator>().Play("end_line_appear", -1, 0f);
            buttons.Add(share);
        }else{
            share.SetActive(false);
        }

        // Keeps the menu from being empty: share is shown even for a zero score when nothing else
        // was chosen.
        if(buttons.Count <= 0){
            share.SetActive(true);
            share.GetComponent<Animator>().Play("end_line_appear", -1, 0f);
            buttons.Add(share);
        }

        // positioning
        if(buttons.Count == 1){
            // At most three rows can be chosen (one of spin or free gems, one of gift or next
            // gift, and share), so the three cases here cover every count. A single row sits at y
            // -49.
            startPosY = -49f;
            buttons[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, startPosY);
        }else if(buttons.Count == 2){
            // Two rows sit at -8 and -90, which is 82 units apart.
            startPosY = -8f;
            buttons[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, startPosY);
            startPosY -= 82f;
            buttons[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, startPosY);
        }else if(buttons.Count == 3){
            // Three rows sit at 33, -49 and -131.
            startPosY = 33f;
            buttons[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, startPosY);
            startPosY -= 82f;
            // When spin is on top, the middle row goes to -51 instead of -49.
            if(buttons[0] == spin){
                buttons[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -51f);
            }else{
                buttons[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, startPosY);
            }
            startPosY -= 82f;
            buttons[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, startPosY);
        }
    }

    /// <summary>
    /// Plays the hide animation on all five rows, including ones that are inactive.
    /// </summary>
    public void disappear(){
        freeGems.GetComponent<Animator>().Play("end_line_dissappear", -1, 0f);
        spin.GetComponent<Animator>().Play("end_line_dissappear", -1, 0f);
        gift.GetComponent<Animator>().Play("end_line_dissappear", -1, 0f);
        nextGift.GetComponent<Animator>().Play("end_line_dissappear", -1, 0f);
        share.GetComponent<Animator>().Play("end_line_dissappear", -1, 0f);
    }
}
