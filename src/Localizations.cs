/*
 * Picks the UI language once at startup from the Android default locale, keeps its index in the
 * static lang and in PlayerPrefs under "lang", and applies matching fonts, line spacing and
 * strings to the assigned Text fields. Awake sets the general font first and overrides it only for
 * Chinese. It then builds translations in lang order and fills each Text from a fixed row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;


public class Localizations : MonoBehaviour
{

    /// <summary>
    /// Language index: 0 English, 1 French, 2 Chinese, 3 Portuguese, 4 Brazilian Portuguese, 5
    /// Lithuanian. Awake resets it to 0 before detecting the locale.
    /// </summary>
    public static int lang;
    
    public List<string> languages;
    public List<string> english;
    public List<string> french;
    public List<string> chinese;
    public List<string> portuguese;
    public List<string> BrazilianPortuguese;
    public List<string> lithuanian;
    public Font fontChinese;
    public Font fontOthers;
    public Text store;
    public Text score;
    public Text freeGems;
    public Text getGift;
    public Text winDrillers;
    public Text shareScore;
    public Text nextGift;
    public Text minutes;
    public Text tryAgain;
    public Text bestScore;
    public Text tapToJumpTutorial;
    public Text tapToJumpGame;
    public Text collectGems;
    public Text dontTouchLava;
    public Text bestScore1;


    /// <summary>
    /// Holds this object once Awake has run; it is null before that.
    /// </summary>
    public static GameObject manager = null;


    // Use this for initialization
    void Awake()
    {
        lang = 0;
        manager = gameObject;

        store.font = fontOthers;
        score.font = fontOthers;
        freeGems.font = fontOthers;
        getGift.font = fontOthers;
        winDrillers.font = fontOthers;
        shareScore.font = fontOthers;
        getGift.font = fontOthers;
        winDrillers.font = fontOthers;
        shareScore.font = fontOthers;
        nextGift.font = fontOthers;
        minutes.font = fontOthers;
        tryAgain.font = fontOthers;
        bestScore.font = fontOthers;
        tapToJumpGame.font = fontOthers;
        tapToJumpTutorial.font = fontOthers;
        collectGems.font = fontOthers;
        dontTouchLava.font = fontOthers;
        bestScore1.font = fontOthers;

        // This is the baseline spacing; the French and both Portuguese branches lower it to 0.7.
        collectGems.lineSpacing = 1.0f;
            


        AndroidJavaObject androidLocale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
        // Joins language and country, so fr and CA give "fr_CA", which Contains("fr_") matches for
        // lang 1. The tests run in order, so "pt_BR" fails every Portuguese test and lands on lang
        // 4.
        var language = androidLocale.Call<string>("getLanguage") + "_" + androidLocale.Call<string>("getCountry");
        if (language == "fr" || language == "fr_FR" || language.Contains("fr_"))
        {
            lang = 1;
            PlayerPrefs.SetInt("lang", 1);
            collectGems.lineSpacing = 0.7f;
        }
        else if (language == "zh_Hans" || language.Contains("zh_") || language == "zh_Hans_CN" || language.Contains("zh_Hans_"))
        {
            lang = 2;
            PlayerPrefs.SetInt("lang", 2);

            // Only the Chinese branch swaps fonts, and it replaces the general font on the same
            // Texts set earlier.
            store.font = fontChinese;
            score.font = fontChinese;
            freeGems.font = fontChinese;
            getGift.font = fontChinese;
            winDrillers.font = fontChinese;
            shareScore.font = fontChinese;
            getGift.font = fontChinese;
            winDrillers.font = fontChinese;
            shareScore.font = fontChinese;
            nextGift.font = fontChinese;
            minutes.font = fontChinese;
            tryAgain.font = fontChinese;
            bestScore.font = fontChinese;
            bestScore1.font = fontChinese;
            tapToJumpGame.font = fontChinese;
            tapToJumpTutorial.font = fontChinese;
            collectGems.font = fontChinese;
            dontTouchLava.font = fontChinese;
        }
        else if (language == "pt" || language == "pt_PT" || language.Contains("pt_PT"))
        {
            lang = 3;
            PlayerPrefs.SetInt("lang", 3);
            collectGems.lineSpacing = 0.7f;
        }
        else if (language == "pt_BR" || language.Contains("pt_BR"))
        {
            lang = 4;
            PlayerPrefs.SetInt("lang", 4);
            collectGems.lineSpacing = 0.7f;
            }
        else if (language == "lt" || language == "lt_LT" || language.Contains("lt_"))
        {
            lang = 5;
            PlayerPrefs.SetInt("lang", 5);
            }
        else
        {
            // An unmatched locale keeps lang 0 (English), and that choice is still saved.
            PlayerPrefs.SetInt("lang", 0);
        }
        PlayerPrefs.Save();

        // The add order must match the lang numbering, because translations[lang] picks the list.
        translations = new List<List<string>>();
        translations.Add(english);
        translations.Add(french);
        translations.Add(chinese);
        translations.Add(portuguese);
        translations.Add(BrazilianPortuguese);
        translations.Add(lithuanian);

        // Every language list needs at least 16 entries because row 15 is read, and a row holds
        // the same phrase in each list. freeGems, minutes and tryAgain get a font but no text
        // here.
        store.text = translations[lang][0];
        score.text = translations[lang][2];
        getGift.text = translations[lang][4];
        winDrillers.text = translations[lang][5];
        shareScore.text = translations[lang][6];
        nextGift.text = translations[lang][7];
        bestScore.text = translations[lang][12];
        bestScore1.text = translations[lang][12];
        tapToJumpTutorial.text = translations[lang][13];
        tapToJumpGame.text = translations[lang][13];
        collectGems.text = translations[lang][14];
        dontTouchLava.text = translations[lang][15];

    }



    /// <summary>
    /// Null until Awake builds it from the six inspector lists.
    /// </summary>
    public List<List<string>> translations;
}
